/*
 * Shows the events attended by the profile being viewed. OnCreate reads the "Userprofile" key from
 * the "UserInfo" shared preferences, fetches the AttendingDB rows whose AUsername equals it, and
 * binds them to the list through a ListViewAdapterAtt. ViewProfile stores that key before it
 * starts this activity, so the list follows whichever profile was open. The back button finishes
 * this activity to return to the previous screen. The other buttons start the home, events and
 * connections activities, and logout wipes every stored preference before opening MainActivity.
 */
using Android.App;
using Android.Content;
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
    [Activity(Label = "ViewEventsFollow")]
    public class ViewEventsFollow : Activity
    {
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example"); //Address to my Database
        /// <summary>
        /// Static, so every instance shares one preferences handle; the instance field initializers
        /// below read it when the activity object is constructed, so later preference changes are
        /// not seen by an already created instance.
        /// </summary>
        static ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit(); //This is a way of storing and accessing data from a user that is logged in
        ListView aListView;
        //For later in the code these will store data stored in the database
        List<AttendingDB> table = new List<AttendingDB>();
        string username = pref.GetString("Username", "User");
        /// <summary>
        /// When the key is absent the fallback literal is used as-is, and the query below then
        /// matches only rows whose AUsername equals that literal.
        /// </summary>
        string userprofile = pref.GetString("Userprofile", "userprofile");

        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.viewEventsFollow);
            aListView = this.FindViewById<ListView>(Resource.Id.listView1);
            //Creates buttons for each option and links them with their corresponding code
            var backBTN = FindViewById(Resource.Id.BackProfileBTN);
            var homeBTN = FindViewById(Resource.Id.HomeBTN);
            var eventsBTN = FindViewById(Resource.Id.EventBTN);
            var connBTN = FindViewById(Resource.Id.ConnectionsBTN);
            var logout = FindViewById(Resource.Id.LogoutBTN);
            homeBTN.Click += HomeProcess;
            eventsBTN.Click += EventProcess;
            connBTN.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;
            backBTN.Click += BackProcess;
            //The two lines below are here to help the app connect to the database
            CurrentPlatform.Init();
            // Only a table reference; no data is fetched until the awaited query below runs.
            var attending = Client.GetTable<AttendingDB>();
            //Using LINQ path queries to extract all event usernames under the name of the person being viewed
           
            try
            {
                // If the query throws, table keeps its initial empty list, so the adapter below
                // still gets a valid list and the page shows no rows instead of failing.
                table = await attending.Where(x => x.AUsername == userprofile).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
            }

            //The code above gets an events from the database then places them in a set of tables
            ListViewAdapterAtt adapter = new ListViewAdapterAtt(this, table);
            // Runs after the await, so the list stays blank until the query completes or fails.
            aListView.Adapter = adapter;
            
        }
        private void BackProcess(object sender, EventArgs e)
        {
            ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();
            edit.Commit();
            Finish();
        }

        private void HomeProcess(object sender, EventArgs e) //If button clicked and this function is called then a toast will pop up and the Intent to Home page
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            StartActivity(typeof(MainProfile));
        }

        private void EventProcess(object sender, EventArgs e)//If button clicked and this function is called then a toast will pop up and the Intent to Events page
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();
            StartActivity(typeof(Events));
        }

        private void ConnectionsProcess(object sender, EventArgs e)//If button clicked and this function is called then a toast will pop up and the Intent to Connections page
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            StartActivity(typeof(Connections));
        }
        private void LogoutProcess(object sender, EventArgs e) //This one is slightly different, it doesn't have an intent and instead redirects them to the login page
        {
            ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();
            // Clear removes every key, Username and Userprofile included, so activities started
            // later read their defaults; Commit writes synchronously before the login page opens.
            edit.Clear();
            edit.Commit();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
