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

// These are my, sorted and filtered connections
namespace ProEventsApp
{
    [Activity(Label = "NearbyConnections")]
    public class NearbyConnections : Activity
    {
        /// <summary>
        /// Holds the rows shown in the list; positions in NListView_ItemClick index into it, so it
        /// must stay the same list the adapter was built from.
        /// </summary>
        List<UserProf> nItems;
        List<UserProf> nItemsSP = new List<UserProf>();
        ListView nListView;
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example");
        /// <summary>
        /// Static, so it is created once per process from the application context, not per activity
        /// instance.
        /// </summary>
        static ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        /// <summary>
        /// One editor is shared by every handler. PutString calls in the navigation handlers are
        /// never followed by Apply or Commit, so they stay pending until LogoutProcess calls Apply,
        /// which runs after Clear.
        /// </summary>
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read once when the activity instance is constructed; later changes to the stored
        /// username are not seen by this screen, and "User" is used when no username has been
        /// stored.
        /// </summary>
        string username = pref.GetString("Username", "User");

        // When activity starts, do these actions
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main_profile/connections" layouts resource
            SetContentView(Resource.Layout.main_profile);

            // Used for pushing custom UI/actionbar/navigation/onClick messages/methods
            View btnHome = FindViewById(Resource.Id.btnHome);
            View btnEvents = FindViewById(Resource.Id.btnEvents);
            View btnUsers = FindViewById(Resource.Id.btnConnections);
            View btnLogout = FindViewById(Resource.Id.btnLogout);
            View btnSearch = FindViewById(Resource.Id.bSearch);

            // Actions when the above are called
            btnHome.Click += HomeProcess;
            btnEvents.Click += EventProcess;
            btnUsers.Click += ConnectionsProcess;
            btnLogout.Click += LogoutProcess;
            btnSearch.Click += ConnSearchProcess;

            // Create a new instance of listview
            nListView = FindViewById<ListView>(Resource.Id.nListView);

            // Associate the new spinner to the one found in the "main_profile" layout
            Spinner spinner = FindViewById<Spinner>(Resource.Id.spinner_itemFilter);

            // Start an activity defined below
            spinner.ItemSelected += spinner_ItemSelected;

            // Load items defined and stored in strings into a list
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.usercategory_array, Android.Resource.Layout.SimpleSpinnerItem);

            // Show the items in the dropdown
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            // Display the items from the spinner
            spinner.Adapter = adapter;

            nListView.ItemClick += NListView_ItemClick;
        }


        // Activity run when users category is selected
        async void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // We are wanting to get the users list
            Spinner spn = (Spinner)sender;

            // Find specific item, or "event" position through the user list
            string spnCat = string.Format("{0}", spn.GetItemAtPosition(e.Position));

            List<UserProf> userList;
            try
            {
                // Get or create the table for the profile details
                var userTable = Client.GetTable<UserProf>();

                // Find the profile of the logged in user
                userList = await userTable.Where(x => x.Username == username).ToListAsync();

                // The inner query's lambda reads userList[0].County while userList still holds the
                // signed-in user's profile; the county value is taken when the query is translated,
                // before the awaited result replaces userList. If no profile matches the username,
                // userList is empty and indexing it throws, which the catch below turns into a toast.
                var userSearchTable = Client.GetTable<UserProf>();

                // Find users with the selected profession in the same county as the logged in user
                userList = await userSearchTable.Where(x => x.Profession == spnCat && x.County == userList[0].County).ToListAsync();
            }
            catch
            {
                // The list is emptied, so that no tap reaches the signed-in user's own profile row.
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                userList = new List<UserProf>();
            }

            // Same as above, but applies it after it's created
            nItems = userList;

            // A new adapter is created for each spinner selection, replacing the previous result
            // list.
            var adapter = new ListViewAdapterDisplayUser(this, nItems);
            nListView.Adapter = adapter;

            // Display the list view on screen
                
        }

        // actions when the query in "ItemSelected" is returned
        private void NListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Create popup menu via creation of new viewgroup
            PopupMenu menu = new PopupMenu(this, nListView.GetChildAt(e.Position - nListView.FirstVisiblePosition));
            // Each field is copied into a local now, so the follow handler saves the person who
            // was tapped even if nItems is replaced by a later spinner selection before a menu
            // item is chosen.
            CurrentPlatform.Init();

            // store the rest of the profile details in new variables to "import" them to the user to follow
            // this also appends this data to the new table/entity we created later on.
            String followingID = nItems[e.Position].userID;
            // e.Position is the adapter position, which matches the nItems index because the
            // adapter was built from nItems.
            String followingUserName = nItems[e.Position].Username;
            String followingFirst = nItems[e.Position].Firstname;
            String followingSecond = nItems[e.Position].Lastname;
            String followingProf = nItems[e.Position].Profession;
            String followingLocation = nItems[e.Position].County;
            String followingDes = nItems[e.Position].Description;


            // Show the popup menu render/function
            menu.Inflate(Resource.Layout.popup_menu);
            menu.Show();
            // A new PopupMenu and handler are created on every tap, so each handler captures only
            // that tap's person.
            menu.MenuItemClick += async (s, a) =>
            {
                var menuItem = a.Item.ItemId;

                switch (menuItem)
                {
                    // What to do when button is pressed
                    case Resource.Id.followProfile:
                        {
                            // store and process all of these details here
                            FollowingUser followUser = new FollowingUser { Username = username, FuserID = followingID, FUsername = followingUserName, FFirstname = followingFirst, FLastname = followingSecond, FProfession = followingProf, FCounty = followingLocation, FDescription = followingDes };

                            // insert the profile details into this table
                            try
                            {
                                await Client.GetTable<FollowingUser>().InsertAsync(followUser);
                            }
                            catch
                            {
                                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                                break;
                            }

                            // show that the user has been added
                            Toast.MakeText(this, "Success", ToastLength.Short).Show();
                                
                            // "Success" only appears after InsertAsync completes; if the insert
                            // throws, the error toast above is shown instead.
                            break;
                        }

                    // if cancelled, then return "cancelled"
                    case Resource.Id.goBack:
                        Toast.MakeText(this, "Cancelled", ToastLength.Short).Show();
                        break;

                    // return a error
                    default:
                        // Reached for any menu item other than the two handled ids.
                        Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();

                        break;
                }
            };

        }

        /////////////////////////////////////////////////////////////////////////////////
        // Process some custom UI functions, buttons, and actionbar.
        private void ConnSearchProcess(object sender, EventArgs e)
        {

            // Only stages the change in the shared editor; it has no effect on the stored value
            // unless Apply or Commit runs later.
            edit.PutString("Username", "User");

            // Go to Other users search page
            StartActivity(typeof(ConnSearch));

        }
     
        // activity runs this inside it's environment
        private void HomeProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            edit.PutString("Username", "User");
            StartActivity(typeof(MainProfile));
        }

        // Opens event page
        private void EventProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();
            edit.PutString("Username", "User");

            // Go to the events page
            StartActivity(typeof(Events));

        }

        // Opens connections page
        private void ConnectionsProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            edit.PutString("Username", "User");

            // Go to my remaining connections
            StartActivity(typeof(Connections));
        }

        // Logout process. Immediately terminates session
        private void LogoutProcess(object sender, EventArgs e)
        {

            // Clear preferences from the mobile device
            edit.Clear();
            // Apply writes asynchronously; the cleared values are visible to this process right
            // away, even before they reach disk.
            edit.Apply();

            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();

            // Start a new activity (MainActivity => New user redirect)
            StartActivity(typeof(MainActivity));
        }
    }
}
