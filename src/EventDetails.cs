using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;

namespace ProEventsApp
{
    /// <summary>
    /// Shows one event's details, looked up by the event name kept in shared preferences, and links
    /// to the other screens.
    /// </summary>
    [Activity(Label = "EventDetails")]
    public class EventDetails : Activity
    {
        /// <summary>
        /// Static, so every instance of this screen shares one client.
        /// </summary>
        static public MobileServiceClient Client =
        new MobileServiceClient("https://mobile-backend.example");
        //Database Integration for shared preference
        static ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        /// <summary>
        /// One editor per screen instance, shared by all the button handlers below.
        /// </summary>
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// These are read once, when the instance is constructed and before OnCreate runs, so later
        /// preference changes are not seen here.
        /// </summary>
        string username = pref.GetString("Username", "User");
        /// <summary>
        /// An empty default matches only an event whose name is the empty string.
        /// </summary>
        string eventname = pref.GetString("EventName", "");
        private AttendingDB prof;
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The layout must be set before any FindViewById call, or the lookups find nothing.
            SetContentView(Resource.Layout.EventDetails);
            View homeBTN = FindViewById(Resource.Id.HomeBTN);
            View eventsBTN = FindViewById(Resource.Id.EventsBTN);
            View connectionsBTN = FindViewById(Resource.Id.ConnectionsBTN);
            View logout = FindViewById(Resource.Id.Logout);
            View whoFollowingBTN = FindViewById(Resource.Id.WhoFollowEvent);
            // Initializes the Azure Mobile client platform support before the table is queried.
            CurrentPlatform.Init();
            // Only the rows of this event name are fetched; when names repeat, the first match is
            // the one shown.
            try
            {
                var profiles = await Client.GetTable<AttendingDB>().Where(x => x.AEventName == eventname).ToListAsync();

                //Event information is pulled from database using Shared Preference of eventname
                prof = profiles.FirstOrDefault(x => x.AEventName == eventname);
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
            }
            // With no matching row the details stay empty.
            if (prof != null)
            {
                TextView name = (TextView)FindViewById(Resource.Id.EventName);
                name.Text = "Event Name: " + prof.AEventName;
                name.SetBackgroundResource(Resource.Drawable.Entertxt);
                TextView hosted = (TextView)FindViewById(Resource.Id.HostedBy);
                hosted.Text = "Hosted by: " + prof.ACreator;
                hosted.SetBackgroundResource(Resource.Drawable.Entertxt);
                TextView held = (TextView)FindViewById(Resource.Id.HeldAt);
                held.Text = "Held at: " + prof.AAdress;
                held.SetBackgroundResource(Resource.Drawable.Entertxt);
                TextView country = (TextView)FindViewById(Resource.Id.Country);
                country.Text = "County: " + prof.ALocation;
                country.SetBackgroundResource(Resource.Drawable.Entertxt);
                TextView related = (TextView)FindViewById(Resource.Id.RelatedTo);
                related.Text = "It is related to: " + prof.ACategory;
                related.SetBackgroundResource(Resource.Drawable.Entertxt);
                TextView description = (TextView)FindViewById(Resource.Id.Description);
                description.Text = prof.ADescription;
                description.SetBackgroundResource(Resource.Drawable.Entertxt);
            }

            //Button functions to move through the app
            homeBTN.Click += HomeProcess;
            eventsBTN.Click += EventProcess;
            connectionsBTN.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;
            whoFollowingBTN.Click += WhoFollowing;

        }
        /// <summary>
        /// Opens the list of users following this event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WhoFollowing(object sender, EventArgs e)
        {
            // Writes back the values read at construction so the followers screen gets this event
            // and user.
            edit.PutString("Username", username);
            edit.PutString("EventName", eventname);
            // Commit is synchronous, so the values are stored before the next screen starts.
            edit.Commit();
            StartActivity(typeof(WhoFollowEvent));
        }
        /// <summary>
        /// These functions activate when the buttons are pressed
        /// and redirects the users through the app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HomeProcess(Object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            //We use this to empty the username
            StartActivity(typeof(MainProfile));

        }
        void EventProcess(Object sender, EventArgs e)
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            //We use this to empty the username
            StartActivity(typeof(Events));

        }
        void ConnectionsProcess(Object sender, EventArgs e)
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            //We use this to empty the username
            StartActivity(typeof(Connections));

        }
        void LogoutProcess(Object sender, EventArgs e)
        {
            // Clear removes every key in UserInfo, including the username and event name.
            edit.Clear();
            // Apply stores the change in the background without waiting.
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
