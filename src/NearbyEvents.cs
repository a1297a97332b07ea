/*
 * Lists events of the category picked in a spinner that are held in the signed-in member's county.
 * Each selection fetches the member's UserProf to learn the county, then fetches the matching
 * events and swaps in a new adapter over them. nItems and the adapter are always set together, so
 * a clicked position indexes the row shown. A click stores the event's name and opens
 * EventDetails.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;

namespace ProEventsApp
{
    /// <summary>
    /// Events of the chosen category held in the signed-in member's county.
    /// </summary>
    [Activity(Label = "NearbyEvents")]
    public class NearbyEvents : Activity
    {
        public static MobileServiceClient Client = new MobileServiceClient("https://app-backend.example");
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read when the object is made; it names the profile whose County is used.
        /// </summary>
        string username = pref.GetString("Username", "User");

        private List<EventsDB> nItems;
        private ListView nListView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Nearby_Events);

            View btnHome = FindViewById(Resource.Id.btnHome);
            View btnEvents = FindViewById(Resource.Id.btnEvents);
            View btnConnections = FindViewById(Resource.Id.btnConnections);
            View btnLogout = FindViewById(Resource.Id.btnLogout);
            View btnSearch = FindViewById(Resource.Id.btnSearchEv);
            btnHome.Click += HomeProcess;
            btnEvents.Click += EventProcess;
            btnConnections.Click += ConnectionsProcess;
            btnLogout.Click += LogoutProcess;
            btnSearch.Click += SearchEventProcess;

            nListView = FindViewById<ListView>(Resource.Id.myListViewNE);

            var spinnerCategories = FindViewById<Spinner>(Resource.Id.spnSearchEvents);
            // Android also reports the spinner's first selection once the spinner is laid out, so
            // the list loads for the first category without a tap.
            spinnerCategories.ItemSelected += spinner_ItemSelected;
            var adapterProf = ArrayAdapter.CreateFromResource(this, Resource.Array.professions, Android.Resource.Layout.SimpleSpinnerItem);
            adapterProf.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerCategories.Adapter = adapterProf;

            nListView.ItemClick += NListView_ItemClick;
        }

        private async void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // GetItemAtPosition returns a Java object. Formatting it with {0} turns it into the
            // entry's text, which is then compared with Category as is.
            string spnCat = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            CurrentPlatform.Init();
            try
            {
                List<UserProf> userList = await Client.GetTable<UserProf>().Where(x => x.Username == username).ToListAsync();
                // Without a profile there is no county: indexing throws and the catch shows a toast.
                string county = userList[0].County;
                // Both conditions are sent to the backend together, so only events of this
                // category in this county come back.
                nItems = await Client.GetTable<EventsDB>().Where(x => x.Category == spnCat && x.Location == county).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                // An empty list replaces any earlier results, so the adapter set below clears the
                // view instead of showing the previous category.
                nItems = new List<EventsDB>();
            }
            // A new adapter is made on every selection, and the old one is dropped.
            nListView.Adapter = new ListViewAdapter(this, nItems);
        }

        private void NListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The clicked event's name, not its ID, is passed on, and Commit writes it before
            // EventDetails starts.
            edit.PutString("Username", username);
            edit.PutString("EventName", nItems[e.Position].EventName);
            edit.Commit();
            StartActivity(typeof(EventDetails));
        }

        private void SearchEventProcess(object sender, EventArgs e)
        {
            edit.PutString("Username", "User");
            StartActivity(typeof(SearchEvent));
        }

        private void HomeProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(MainProfile));
        }

        private void EventProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(Events));
        }

        private void ConnectionsProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(Connections));
        }

        private void LogoutProcess(object sender, EventArgs e)
        {
            // Log out empties every UserInfo key and then returns to the sign-in screen.
            edit.Clear();
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
