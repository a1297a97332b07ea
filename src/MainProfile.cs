/*
 * Shows the signed-in member's profile screen. The username comes from the "UserInfo" shared
 * preferences, and the matching UserProf row is read from the mobile service table. OnCreate fills
 * the text views and wires the buttons, while SetProfilePic runs its own query and loads a picture
 * from the app's assets, chosen by profession. The button handlers write values through a shared
 * preferences editor and then start another activity; logout clears every stored value.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Net.Mail;
using Android.Graphics.Drawables;
using Android.Content.Res;
using System.IO;
using Microsoft.WindowsAzure.MobileServices;
namespace ProEventsApp
{
    [Activity(Label = "MainProfile")]
    public class MainProfile : Activity
    {
        /// <summary>
        /// Static, so every instance of this activity uses the same preferences file.
        /// </summary>
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        /// <summary>
        /// Each Put call only stages a change in this editor; nothing reaches storage until Commit
        /// or Apply runs.
        /// </summary>
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// This is read when the activity object is built, before OnCreate, and falls back to
        /// "User" when no Username key is stored.
        /// </summary>
        string username = pref.GetString("Username", "User");
        /// <summary>
        /// Static, so a single client is shared by every instance and every query here.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example");
        UserProf prof;
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MainProfile);
            // SetProfilePic is async void and is not awaited, so its query runs alongside the one
            // below and sets only the image.
            SetProfilePic();
            View homeBTN = FindViewById(Resource.Id.homeBTN);
            View eventsBTN = FindViewById(Resource.Id.eventsBTN);
            View connectionsBTN = FindViewById(Resource.Id.connectionsBTN);
            View logout = FindViewById(Resource.Id.logout);
            View updateprofileBTN = FindViewById(Resource.Id.updateprofileBTN);
            View viewFollowersBTN = FindViewById(Resource.Id.viewFollowersBTN);
            CurrentPlatform.Init();
            // Only the member's row is fetched, by Username; a whole-table read gives just its
            // first page.
            try
            {
                var profile = await Client.GetTable<UserProf>().Where(x => x.Username == username).ToListAsync();
                // The result is null when no row matches; if several rows share the name, the
                // first is used.
                prof = profile.FirstOrDefault(x => x.Username == username);
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                return;
            }
            // If no row has this Username, there is no profile to show and the buttons that use it
            // stay unset.
            if (prof == null)
            {
                Toast.MakeText(this, "Profile not found", ToastLength.Short).Show();
                return;
            }
            TextView TextViewFirstName = (TextView)FindViewById(Resource.Id.FirstLast);
            TextViewFirstName.Text = "Hello, my name is " + prof.Firstname;
            TextViewFirstName.Text = TextViewFirstName.Text + " " + prof.Lastname;
            TextViewFirstName.SetBackgroundResource(Resource.Drawable.border);
            TextView location = (TextView)FindViewById(Resource.Id.location);
            location.Text = "I am from " + prof.County;
           location.SetBackgroundResource(Resource.Drawable.border);
            TextView major = (TextView)FindViewById(Resource.Id.major);
            major.Text = "My main Interest is " + prof.Profession;
            major.SetBackgroundResource(Resource.Drawable.border);
            TextView description = (TextView)FindViewById(Resource.Id.description);
            description.Text = prof.Description;
            description.SetBackgroundResource(Resource.Drawable.border);
            string userID = prof.ID;
            // Handlers are attached only after a profile has loaded, so prof is never null when
            // they run.
            homeBTN.Click += HomeProcess;
            eventsBTN.Click += EventProcess;
            connectionsBTN.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;
            updateprofileBTN.Click += UpdateUser;
            viewFollowersBTN.Click += ViewFollowers;

        }
        void ViewFollowers(object sender, EventArgs e)
        {
            edit.PutString("Username", prof.Username);
            edit.PutString("UserID", prof.userID);
            // Commit writes synchronously, so both values are stored before the next activity is
            // started.
            edit.Commit();
            StartActivity(typeof(ViewFollowers));
        }
        void UpdateUser(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Update Profile", ToastLength.Short).Show();
            edit.PutString("Username", prof.Username);
            edit.PutString("UserID", prof.userID);
            // Unlike ViewFollowers, this also stores the table row's ID along with userID.
            edit.PutString("ID", prof.ID);
            edit.Commit();
            StartActivity(typeof(UpdateProfile));
        }
        async void SetProfilePic()
        {
            // This local shadows the field, so the picture lookup never changes the profile
            // OnCreate uses.
            UserProf prof;
            try
            {
                var profile = await Client.GetTable<UserProf>().Where(x => x.Username == username).ToListAsync();
                prof = profile.FirstOrDefault(x => x.Username == username);
            }
            catch
            {
                return;
            }
            // OnCreate tells the user when the load fails or no profile is found; a profile saved
            // without a profession has no picture.
            if (prof == null || prof.Profession == null)
            {
                return;
            }
            string profileType = prof.Profession;
            // For example, a profession of "Engineer" gives "profilePic/Engineer.png", a path
            // relative to the assets folder.
            string picture = GetPic(profileType);
            ImageView imageView = this.FindViewById<ImageView>(Resource.Id.imageView);
            using Stream stream = Assets.Open(picture);
            Drawable drawable = Drawable.CreateFromStream(stream, null);
            imageView.SetImageDrawable(drawable);
        }
        private string GetPic(string cat)
        {
            return "profilePic/" + cat + ".png";
        }
        private void HomeProcess(object sender, EventArgs e)
        {

            // This stages the same "User" value that the username field falls back to when the key
            // is missing.
            edit.PutString("Username", "User");
            StartActivity(typeof(MainProfile));
        }
        private void EventProcess(object sender, EventArgs e)
        {
            edit.PutString("Username", "User");

            StartActivity(typeof(Events));

        }
        private void ConnectionsProcess(object sender, EventArgs e)
        {
            edit.PutString("Username", "User");
            StartActivity(typeof(Connections));

        }
        private void LogoutProcess(object sender, EventArgs e)
        {
            // Clear removes every key in "UserInfo", and Apply writes that change in the
            // background.
            edit.Clear();
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }

    }
}
