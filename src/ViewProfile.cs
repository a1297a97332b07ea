/*
 * Displays the profile named by the "Userprofile" preference and lets the user move on from it.
 * OnCreate and SetProfilePic each run their own UserProf query for that name: OnCreate fills the
 * text fields, and SetProfilePic loads an image from the app assets chosen by the profile's
 * Profession. The back and view-events buttons write Username and Userprofile back to preferences
 * before leaving, so the next screen reads the same pair. ViewEventsFollow reads Userprofile when
 * it is constructed and lists that profile's events. Logout clears all stored preferences.
 */
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProEventsApp
{
    [Activity(Label = "ViewProfile")]
    public class ViewProfile : Activity
   {
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example"); //Address to my Database
        static ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit(); //This is a way of storing and accessing data from a user that is logged in
        ListView aListView;
        UserProf prof;
        List<AttendingDB> table = new List<AttendingDB>();
        /// <summary>
        /// Both values are read once at construction and are the ones this activity writes back
        /// before it leaves.
        /// </summary>
        string username = pref.GetString("Username", "User");
        string userprofile = pref.GetString("Userprofile", "");          
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ViewProfile);
            Toast.MakeText(this, "TEST " + userprofile, ToastLength.Short).Show();
            // SetProfilePic is async void and not awaited, so its query runs alongside the one
            // below and the picture appears whenever its own query finishes.
            SetProfilePic();
            aListView = this.FindViewById<ListView>(Resource.Id.listView1);

            //Creates buttons for each option and links them with their corresponding code
            var homeBTN = FindViewById(Resource.Id.HomeBTN);
            var eventsBTN = FindViewById(Resource.Id.EventBTN);
            var connBTN = FindViewById(Resource.Id.ConnectionsBTN);
            var logout = FindViewById(Resource.Id.LogoutBTN);
            var viewBackBTN = FindViewById(Resource.Id.ViewBackBTN);
            var viewEventsBTN = FindViewById(Resource.Id.ViewEventFollowingBTN);

            //The two lines below are here to help the app connect to the database
            CurrentPlatform.Init();
            //These values prof, name, email,location, profession and interests are getting each aspect of the userprofession user that is being viewed
            //Only the viewed user's row is fetched; a whole-table read gives just its first page
            try
            {
                List<UserProf> profiles = await Client.GetTable<UserProf>().Where(x => x.Username == userprofile).ToListAsync();
                // FirstOrDefault yields null when no row matched, which the check below relies on.
                prof = profiles.FirstOrDefault(x => (x.Username == userprofile));
            }
            catch
            {
                // prof stays null on failure, so the field-filling block is skipped.
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
            }
            //With no profile found the fields stay empty
            if (prof != null)
            {
                TextView name = (TextView)FindViewById(Resource.Id.Name);
                // The full name is built in two steps, giving "Hello, my name is " followed by
                // Firstname, a space and Lastname.
                name.Text = "Hello, my name is " + prof.Firstname;
                name.Text = name.Text + " " + prof.Lastname;
                name.SetBackgroundResource(Resource.Color.WhiteOp50);
                TextView email = (TextView)FindViewById(Resource.Id.Email);
                email.Text = "You can contact me at " + prof.Email;
                email.SetBackgroundResource(Resource.Color.WhiteOp50);
                TextView location = (TextView)FindViewById(Resource.Id.Location);
                location.Text = "I am from " +prof.County;
                location.SetBackgroundResource(Resource.Color.WhiteOp50);
                TextView interest = (TextView)FindViewById(Resource.Id.Interest);
                interest.Text = "My main Interest is " + prof.Profession;
                interest.SetBackgroundResource(Resource.Color.WhiteOp50);
                TextView des = (TextView)FindViewById(Resource.Id.Description);
                des.Text = prof.Description;
                des.SetBackgroundResource(Resource.Color.WhiteOp50);
            }
            // The handlers are attached only after the awaited query, so the buttons do nothing
            // until the profile load has finished or failed.
            homeBTN.Click += HomeProcess;
            eventsBTN.Click += EventProcess;
            connBTN.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;

            viewEventsBTN.Click += ViewEventsProcess;
            viewBackBTN.Click += BackViewProfile;
        }
        private void BackViewProfile(object sender, EventArgs e)
        {
            ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();
            // Restores both keys to the values this activity started with before returning to the
            // previous screen.
            edit.PutString("Username", username);
            edit.PutString("Userprofile", userprofile);
            edit.Commit();
            Finish();
        }
        private void ViewEventsProcess(object sender, EventArgs e)
        {
            ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();
            edit.PutString("Username", username);
            edit.PutString("Userprofile", userprofile);
            edit.Commit();
            //These line merely just get the page to change to ViewEventsFollow without overwriting the "Userprofile". Since we need the users who followed the persons name
            StartActivity(typeof(ViewEventsFollow));
        }
        private async void SetProfilePic()//This gets the profile pic of the user being viewed and places it on the screen
        {
            UserProf profile;
            try
            {
                List<UserProf> profiles = await Client.GetTable<UserProf>().Where(x => x.Username == userprofile).ToListAsync();
                profile = profiles.FirstOrDefault(x => (x.Username == userprofile));
            }
            catch
            {
                return;
            }
            // OnCreate already shows a toast when loading fails, so this method returns quietly on
            // failure or when there is no profile or profession.
            if (profile == null || profile.Profession == null)//OnCreate reports a failed load; without a profile or a profession there is no picture
            {
                return;
            }
            string profName = profile.Profession;
            // The asset path is built from the profession, for example a profession of "Artist"
            // gives "profilePic/Artist.png".
            string pic = GetPic(profName);
            ImageView img = FindViewById<ImageView>(Resource.Id.imageView1);           
            // The stream is disposed when the method ends, after the drawable has been created
            // from it.
            using var stream = Assets.Open(pic);
            Drawable drawable = Drawable.CreateFromStream(stream, null);
            img.SetImageDrawable(drawable);

        }
        private string GetPic(string cat)//This fucntion just returns the name of the picture just to help with the pic above
        {
            return "profilePic/"+cat+".png";
        }
        private void HomeProcess(object sender, EventArgs e) //If button clicked and this function is called then a toast will pop up and the Intent to Home page
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(MainProfile));
        }

        private void EventProcess(object sender, EventArgs e) //If button clicked and this function is called then a toast will pop up and the Intent to Events page
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(Events));
        }

        private void ConnectionsProcess(object sender, EventArgs e) //If button clicked and this function is called then a toast will pop up and the Intent to Connections page
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(Connections));
        }
        private void LogoutProcess(object sender, EventArgs e) //This one is slightly different, it doesn't have an intent and instead redirects them to the login page
        {
            // Clear removes every stored key; Apply writes asynchronously and returns at once,
            // unlike the Commit calls elsewhere in this class.
            edit.Clear();
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
