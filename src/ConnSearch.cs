/*
 * Lets the signed-in user browse other users' profiles by profession and follow one of them.
 * OnCreate wires the drawer buttons and fills a spinner from a category array. Each selection
 * queries the remote UserProf table for that profession and rebinds the list. Tapping a row opens
 * a popup whose follow option writes a FollowingUser record that ties the stored username to a
 * copy of the tapped profile. The username comes from the UserInfo shared preferences and is read
 * when the activity is constructed. The logout button clears those preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;
using System.Linq.Expressions;
using System.Net.Http;

namespace ProEventsApp
{
    [Activity(Label = "ConnSearch")]
    public class ConnSearch : Activity
    {
        /// <summary>
        /// Static, so every instance of this activity sends all of its table calls through this one
        /// client.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example");
        /// <summary>
        /// Static, so the preferences handle is fetched once per process, when the class is first
        /// used; the instance fields below are built from it.
        /// </summary>
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        /// <summary>
        /// Rows from the latest profession query; the item-click handler indexes it by list
        /// position, so it has to match the adapter that spinner_ItemSelected binds.
        /// </summary>
        List<UserProf> sItems;
        List<UserProf> sItemsSP = new List<UserProf>();


        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read once as each instance is created; falls back to User when no name is stored.
        /// </summary>
        string username = pref.GetString("Username", "User");

        ListView sListView;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ConnSearch);

            Android.Views.View prof = FindViewById(Resource.Id.Profile);
            Android.Views.View Events = FindViewById(Resource.Id.Events);
            Android.Views.View conns = FindViewById(Resource.Id.Connections);
            Android.Views.View logout = FindViewById(Resource.Id.Logout);
            Android.Views.View nearby = FindViewById(Resource.Id.Nearby);

            prof.Click += HomeProcess;
            Events.Click += EventProcess;
            conns.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;
            nearby.Click += NearbyProcess;

            sListView = FindViewById<ListView>(Resource.Id.SearchList);

            Spinner spin = FindViewById<Spinner>(Resource.Id.ConnSpinner);
            spin.ItemSelected += spinner_ItemSelected;
            // The spinner entries come from category_array, and their text is what the query
            // compares with Profession, so the array and the stored professions must use the same
            // wording.
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.category_array, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spin.Adapter = adapter;
            sListView.ItemClick += EListView_ItemClick;

        }

        private async void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // GetItemAtPosition returns a Java object, and formatting it yields the entry's text
            // for the comparison below.
            var spnCat = string.Format("{0}", spinner.GetItemAtPosition(e.Position));

            try
            {
                var table = Client.GetTable<UserProf>();
                // The Where is sent to the server as a filter, so only profiles whose Profession
                // equals the selected text are downloaded.
                sItems = await table.Where(x => x.Profession == spnCat).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                // On failure an empty list is bound, so the previous category's rows don't stay on
                // screen.
                sItems = new List<UserProf>();
            }
            ListViewAdapterDisplayUser adapter = new ListViewAdapterDisplayUser(this, sItems);
            sListView.Adapter = adapter;
        }

        private void EListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Position counts from the top of the whole list, but GetChildAt counts only visible
            // rows. Subtracting FirstVisiblePosition anchors the popup on the tapped row: position
            // 12 with row 10 first visible gives child 2.
            PopupMenu popup = new PopupMenu(this, sListView.GetChildAt(e.Position - sListView.FirstVisiblePosition));
            CurrentPlatform.Init();
            // The tapped profile's fields are copied into locals now, so the menu handler still
            // uses this row even if a later spinner selection replaces sItems before an option is
            // picked.
            string followingID = sItems[e.Position].userID;
            string followingUserName = sItems[e.Position].Username;
            string followingFirst = sItems[e.Position].Firstname;
            string followingSecond = sItems[e.Position].Lastname;
            string followingProf = sItems[e.Position].Profession;
            string followingLocation = sItems[e.Position].County;
            string followingDes = sItems[e.Position].Description;

            popup.Inflate(Resource.Menu.followoption);
            popup.Show();

            // Each tap builds a new popup, so handlers don't pile up on one menu across taps.
            popup.MenuItemClick += async (s, a) =>
            {
                switch (a.Item.ItemId)
                {
                    case Resource.Id.follow:
                        // Stores the current username as the follower beside a snapshot of the
                        // followed profile. Connections later lists these rows by Username and
                        // shows the copied fields without looking the profile up again.
                        FollowingUser followingUser = new FollowingUser()
                        {
                            Username = username,
                            FuserID = followingID,
                            FUsername = followingUserName,
                            FFirstname = followingFirst,
                            FLastname = followingSecond,
                            FProfession = followingProf,
                            FCounty = followingLocation,
                            FDescription = followingDes
                        };
                        try
                        {
                            await Client.GetTable<FollowingUser>().InsertAsync(followingUser);
                        }
                        catch
                        {
                            Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                            // Leaves the switch here, so the Success toast below appears only
                            // after the insert completed.
                            break;
                        }
                        Toast.MakeText(this, "Success", ToastLength.Short).Show();
                        break;
                    case Resource.Id.cancel:
                        Toast.MakeText(this, "Cancelled", ToastLength.Short).Show();
                        break;
                    default:
                        Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                        break;
                }
            };
        }

        private void NearbyProcess(object sender, EventArgs e)
        {
            edit.PutString("Username", "User");
            StartActivity(typeof(NearbyConnections));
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
            // Clear removes every UserInfo entry. Apply updates the in-memory values at once and
            // writes them to disk in the background.
            edit.Clear();
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
