/*
 * Serves as a menu page: each button starts another activity, and Log out empties the UserInfo
 * preferences before returning to the sign-in screen. The preferences object is static and shared
 * by every Events instance. Each instance gets its own editor, whose staged changes reach the file
 * only on Commit or Apply.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace ProEventsApp
{
    /// <summary>
    /// The events page: create, search and my events.
    /// </summary>
    [Activity(Label = "Events")]
    public class Events : Activity
    {
        /// <summary>
        /// This is the same UserInfo file that MainActivity writes at sign-in, so keys such as
        /// Username are visible here.
        /// </summary>
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Events_Page);

            View btnCreate = FindViewById(Resource.Id.btnCreate);
            View searchEvents = FindViewById(Resource.Id.searchEvents);
            View myEvents = FindViewById(Resource.Id.myEvents);
            View btnHome = FindViewById(Resource.Id.btnHome);
            View btnConnections = FindViewById(Resource.Id.btnConnections);
            View btnLogout = FindViewById(Resource.Id.btnLogout);

            btnCreate.Click += CreateProcess;
            searchEvents.Click += SearchProcess;
            myEvents.Click += MyEventsProcess;
            btnHome.Click += HomeProcess;
            btnConnections.Click += ConnectionsProcess;
            btnLogout.Click += LogoutProcess;
        }

        /// <summary>
        /// Create, search and my events open their pages with no toast and no change to the
        /// preferences.
        /// </summary>
        private void CreateProcess(object sender, EventArgs e)
        {
            StartActivity(typeof(CreateEventForm));
        }

        private void SearchProcess(object sender, EventArgs e)
        {
            StartActivity(typeof(SearchEvent));
        }

        private void MyEventsProcess(object sender, EventArgs e)
        {
            StartActivity(typeof(MyEvents));
        }

        private void HomeProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(MainProfile));
        }

        private void ConnectionsProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(Connections));
        }

        private void LogoutProcess(object sender, EventArgs e)
        {
            // Clear drops every key in UserInfo, not just Username. Apply then writes the change,
            // and only after that is the sign-in screen started.
            edit.Clear();
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
