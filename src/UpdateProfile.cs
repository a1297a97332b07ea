/*
 * Lets the signed-in user edit their profile and writes it to the UserProf table. OnCreate fills
 * the county and profession spinners and sends save clicks to ValidateForm. ValidateForm requires
 * the first name, last name and description, then checks the characters in both names. Only when
 * every check passes does it await TrySave, which builds the record from preference ids and form
 * values and updates it. After a successful save the username is committed back to preferences and
 * the activity finishes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;
using System.Net.Http;

namespace ProEventsApp
{
    [Activity(Label = "UpdateProfile")]
    public class UpdateProfile : Activity
    {
        public static MobileServiceClient Client = new MobileServiceClient("https://events-backend.example");
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read once when the activity is constructed; the defaults apply when the key is absent.
        /// </summary>
        string username = pref.GetString("Username", "username");
        string userid = pref.GetString("UserID", "user");
        string id = pref.GetString("ID", "id");

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // ProfileView must contain every id looked up in this class.
            SetContentView(Resource.Layout.ProfileView);
            var county = FindViewById<Spinner>(Resource.Id.locationSpinnerP);
            var countyadapter = ArrayAdapter.CreateFromResource(
                    this, Resource.Array.Counties, Android.Resource.Layout.SimpleSpinnerItem);
            countyadapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            county.Adapter = countyadapter;

            var profession = FindViewById<Spinner>(Resource.Id.professionSpinnerP);
            var adapter = ArrayAdapter.CreateFromResource(
                    this, Resource.Array.categories, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            profession.Adapter = adapter;

            var save = FindViewById(Resource.Id.saveBtnP);
            save.Click += ValidateForm;
        }
        private async Task TrySave()
        {
            // Sets up mobile services platform support before the table is used.
            CurrentPlatform.Init();
            EditText firstname = (EditText)FindViewById(Resource.Id.firstnameP);
            EditText lastname = (EditText)FindViewById(Resource.Id.lastnameP);
            EditText email = (EditText)FindViewById(Resource.Id.emailP);
            Spinner professionCate = (Spinner)FindViewById(Resource.Id.professionSpinnerP);
            Spinner countyLocation = (Spinner)FindViewById(Resource.Id.locationSpinnerP);
            EditText description = (EditText)FindViewById(Resource.Id.descriptionP);

            // ID, userID and Username are read from preferences again at save time; ID selects the
            // row that UpdateAsync replaces.
            UserProf newProf = new UserProf()
            {
                ID = pref.GetString("ID", "id"),
                userID = pref.GetString("UserID", "user"),
                Username = pref.GetString("Username", "username"),
                Firstname = firstname.Text,
                Lastname = lastname.Text,
                Email = email.Text,
                Profession = professionCate.SelectedItem.ToString(),
                Description = description.Text,
                County = countyLocation.SelectedItem.ToString(),
            };

            // A failure throws out of TrySave before the toast, and ValidateForm catches it.
            await Client.GetTable<UserProf>().UpdateAsync(newProf);

            // Runs once the update has completed; ValidateForm finishes the activity next, so the
            // application context is used and the toast outlives this screen.
            Toast.MakeText(this.ApplicationContext, "User " + username + " info Updated!", ToastLength.Short).Show();
        }

        async void ValidateForm(object sender, EventArgs e)
        {
            EditText firstname = (EditText)FindViewById(Resource.Id.firstnameP);
            EditText lastname = (EditText)FindViewById(Resource.Id.lastnameP);
            EditText description = (EditText)FindViewById(Resource.Id.descriptionP);

            // Matches any character that is not a letter, a space, a hyphen or an apostrophe, so
            // "Anne-Marie", "Mary Ann", "O'Neill" and "José" pass and digits or symbols fail.
            string pattern = @"[^\p{L} '-]";
            bool flag = false;

            // Empty fields are checked before name characters, so a blank name reports "Cannot be
            // Empty". Email and the spinners are not checked.
            if (firstname.Text == "")
            {
                firstname.Error = "Cannot be Empty";
                firstname.RequestFocus();
            }

            else if (lastname.Text == "")
            {
                lastname.Error = "Cannot be Empty";
                lastname.RequestFocus();
            }

           else if (description.Text == "")
            {
                description.Error = "Cannot be Empty";
                description.RequestFocus();
            }

            else if (Regex.IsMatch(firstname.Text, pattern))
            {
                firstname.Error = "Invalid characters in name";
                firstname.RequestFocus();
            }

            else if (Regex.IsMatch(lastname.Text, pattern))
            {
                lastname.Error = "Invalid characters in name";
                lastname.RequestFocus();
            }

            else
            {
                flag = true;
            }

            if (flag == true)
            {
                // The preference commit and Finish run only after the update has completed; on a
                // failure the form stays open.
                try
                {
                    await TrySave();
                }
                catch
                {
                    Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                    return;
                }
                edit.PutString("Username", username);
                // Commit writes the preference change synchronously before the activity finishes.
                edit.Commit();
                Finish();
            }
        }
    }
}
