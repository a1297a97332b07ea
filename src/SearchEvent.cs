using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;

using Android.App.Job;
using Microsoft.WindowsAzure.MobileServices;

namespace ProEventsApp
{
    [Activity(Label = "SearchEvent")]
    public class SearchEvent : Activity
    {
        /// <summary>
        /// One client shared by every instance of this activity; all table queries and inserts
        /// below go through it.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://app-backend.example");

        private List<EventsDB> eItemsSP = new List<EventsDB>();
        private List<EventsDB> eItems;
        private ListView eListView;

        // Shared preferences variables
        private static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        /// <summary>
        /// Field initializers run when the activity object is constructed, so the username is read
        /// once here and later changes to UserInfo are not seen by this instance.
        /// </summary>
        private ISharedPreferencesEditor edit = pref.Edit();
        private string username = pref.GetString("Username", "User");

        // On create activity
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            // Initialisers
            base.OnCreate(savedInstanceState);

            // Layout for the page
            SetContentView(Resource.Layout.Search_Event);

            // Bottom Nav bar Event handlers
            View btnHome = FindViewById(Resource.Id.btnHome);
            View btnEvents = FindViewById(Resource.Id.btnEvents);
            View btnConnections = FindViewById(Resource.Id.btnConnections);
            View btnLogout = FindViewById(Resource.Id.btnLogout);
            // The nearby navigation handler is bound to the btnWidenEvent view of this layout.
            View btnNearby = FindViewById(Resource.Id.btnWidenEvent);
            btnHome.Click += this.HomeProcess;
            btnEvents.Click += this.EventProcess;
            btnConnections.Click += this.ConnectionsProcess;
            btnLogout.Click += this.LogoutProcess;
            btnNearby.Click += this.NearbyEventsProcess;

            // Events ListView
            eListView = FindViewById<ListView>(Resource.Id.myListView);

            // Populating the Spinner categories
            var spinnerCategories = FindViewById<Spinner>(Resource.Id.spnSearchEvents);
            // Android raises ItemSelected once when the spinner is first laid out, so the first
            // category's events load without the user picking one.
            spinnerCategories.ItemSelected += spinner_ItemSelected;
            var adapterProf = ArrayAdapter.CreateFromResource(this, Resource.Array.professions, Android.Resource.Layout.SimpleSpinnerItem);
            adapterProf.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinnerCategories.Adapter = adapterProf;

            // Event Handler for when an event item is selected
            eListView.ItemClick += EListView_ItemClick;

        }

        // Event Handler for when a category is selected from the spinner, Search by Category
        private async void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
           // The spinner text must match the stored Category exactly for any rows to come back.
           string spnCat = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            // eItems is replaced on every selection and is the same list handed to the adapter, so
            // list positions in the click handler index into it directly.
            try
            {
                eItems = await Client.GetTable<EventsDB>().Where(x => x.Category == spnCat).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                eItems = new List<EventsDB>();
            }
            ListViewAdapter adapter = new ListViewAdapter(this, eItems);
            eListView.Adapter = adapter;
        }

        // Event Handler for when an Event list item is selected
        public async void EListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Initialisers for animation
            PopupMenu PopUpMenu = new PopupMenu(this, eListView.GetChildAt(e.Position - eListView.FirstVisiblePosition));
            // Initialises the Azure Mobile Apps client on the platform before the query below
            // runs.
            CurrentPlatform.Init();

            // Instantiate the event variables which is sent to DB on user options
            var eventcreator = eItems[e.Position].CUsername;
            // All event values are copied out now, because the menu handler runs later and eItems
            // may be replaced by another category selection in between.
            var eventname = eItems[e.Position].EventName;
            var eventid = eItems[e.Position].ID;
            var eventlocation = eItems[e.Position].Location;
            var eventdate = eItems[e.Position].Date;
            var eventcategory = eItems[e.Position].Category;
            var eventdescription = eItems[e.Position].Description;

            // Retrieve the current user's email before the pop up menu handler uses it
            string Auseremail;
            try
            {
                var lstSU = await Client.GetTable<UserProf>().Where(x => x.Username == this.username).ToListAsync();
                // The first user row with this username supplies the email; if none is found, indexing
                // throws, and the catch below shows a toast instead of the menu.
                Auseremail = lstSU[0].Email;
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                return;
            }

            // Instantiate the pop up menu with values on an event click
            PopUpMenu.Inflate(Resource.Layout.SEMenu);
            PopUpMenu.Show();
            // A new PopupMenu is built for each click, so this handler is attached only once per
            // menu.
            PopUpMenu.MenuItemClick += async (s, a) =>
            {
                switch (a.Item.ItemId)
                {
                    // The event is handed to the details page by name only, through the UserInfo
                    // preferences.
                    case Resource.Id.Details:

                        // Setting profile information i.e values through the shared preference interface cache 
                       this.edit.PutString("Username", this.username);
                        this.edit.PutString("EventName", eventname);

                        // Commit changes
                        this.edit.Commit();

                        // Start the event details page
                        StartActivity(typeof(EventDetails));


                        break;

                    case Resource.Id.Cancel:
                        Toast.MakeText(this, "Cancelled", ToastLength.Short).Show();
                        break;

                    // Each Follow inserts a new row holding a copy of the event fields; choosing
                    // Follow twice for the same event stores two rows.
                    case Resource.Id.Follow:

                        // Dataset value to be stored in the DB
                        AttendingDB followDB = new AttendingDB()
                        {
                            ACreator = eventcreator,
                            AUsername = this.username,
                            AEventName = eventname,
                            AUserEmail = Auseremail,
                            AEventID = eventid,
                            ALocation = eventlocation,
                            ADate = eventdate,
                            ACategory = eventcategory,
                            ADescription = eventdescription

                        };

                        // Insert into the DB and user notification upon success
                        try
                        {
                            await Client.GetTable<AttendingDB>().InsertAsync(followDB);
                        }
                        catch
                        {
                            Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                            break;
                        }
                        Toast.MakeText(this, "Success", ToastLength.Short).Show();
                        break;

                    // Reached for any menu item id not handled above.
                    default:
                        Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                        break;
                }
            };
        }

        // Nearby Events (bottom navigation bar)
        private void NearbyEventsProcess(object sender, System.EventArgs e)
        {
            // Setting the shared preferences to save user details
            edit.PutString("Username", "User");
            // This change is only written if a later Commit or Apply runs on the same editor.
            StartActivity(typeof(NearbyEvents));
        }

        // Home (Bottom bar)
        private void HomeProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();

            // Setting the shared preferences to save user details
            edit.PutString("Username", "User");
            StartActivity(typeof(MainProfile));
        }

        // Event (Bottom bar)
        private void EventProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();

            // Setting the shared preferences to save user details
            edit.PutString("Username", "User");

            StartActivity(typeof(Events));
        }

        // Connections (bottom bar)
        private void ConnectionsProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();

            // Setting the shared preferences to save user details
            edit.PutString("Username", "User");
            StartActivity(typeof(Connections));
        }

        // Logout
        private void LogoutProcess(object sender, System.EventArgs e)
        {
            // Removes every key in UserInfo, including Username; Apply writes to disk
            // asynchronously, while in-memory reads see the cleared values at once.
            this.edit.Clear();
            this.edit.Apply();

            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();

            // Navigate to main page on logout
            StartActivity(typeof(MainActivity));
        }
    }
}
