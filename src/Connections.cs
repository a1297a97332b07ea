/*
 * Shows the users the signed-in user follows and lets them view or unfollow each one. OnCreate
 * wires the drawer buttons and queries the remote FollowingUser table for rows whose Username
 * matches the name stored in the UserInfo preferences, then binds them to the list. The item-click
 * handler is attached only after that load succeeds. Tapping a row opens a popup: view stores the
 * chosen username under Userprofile for ViewProfile to read, and unfollow deletes that row by its
 * ID. Logout clears the stored preferences.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;
using System.Linq.Expressions;

namespace ProEventsApp
{
    [Activity(Label = "Connections")]
    public class Connections : Activity
    {
        /// <summary>
        /// A static client shared by all Connections instances; it is separate from ConnSearch's
        /// but uses the same backend address.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example");
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read when the instance is created, so the query below uses the name stored at that
        /// moment, or User if none is stored.
        /// </summary>
        string username = pref.GetString("Username", "User");

        ListView fListView;
        /// <summary>
        /// Rows loaded for the signed-in user; list positions index straight into it.
        /// </summary>
        List<FollowingUser> fItems;
        List<FollowingUser> tableFollow = new List<FollowingUser>();

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Connections);

            fListView = FindViewById<ListView>(Resource.Id.listView);

            //Initialize the menu drawer.
            Android.Views.View menu = FindViewById(Resource.Id.Search);
            Android.Views.View prof = FindViewById(Resource.Id.Profile);
            Android.Views.View Events = FindViewById(Resource.Id.Events);
            Android.Views.View conns = FindViewById(Resource.Id.Connections);
            Android.Views.View logout = FindViewById(Resource.Id.Logout);

            prof.Click += HomeProcess;
            Events.Click += EventProcess;
            conns.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;
            // The Search view opens ConnSearch, where new follow records are created.
            menu.Click += AllUsersSearch;

            // Initializes the mobile services platform support before the first table call.
            CurrentPlatform.Init();
            var table = Client.GetTable<FollowingUser>();
            try
            {
                // Matches follow records by the follower's Username, the same field ConnSearch
                // fills when it inserts one.
                fItems = await table.Where(x => x.Username == username).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                // Returning here leaves the list without an adapter or click handler, so the
                // screen stays empty and taps do nothing, rather than indexing a null fItems.
                return;
            }
            ListViewAdapterSearch adapter = new ListViewAdapterSearch(this, fItems);
            fListView.Adapter = adapter;
            // Attached only after fItems is set, so the click handler always indexes a loaded
            // list.
            fListView.ItemClick += FListView_ItemClick;
        }

        private void FListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Converts the adapter position to a visible child index: with row 7 tapped and row 5
            // first visible, the popup anchors on child 2.
            PopupMenu popup = new PopupMenu(this, fListView.GetChildAt(e.Position - fListView.FirstVisiblePosition));
            CurrentPlatform.Init();
            // The record's own ID is what DeleteAsync uses to find the row; the other fields are
            // copied so the unfollow object mirrors the loaded row.
            string followActID = fItems[e.Position].ID;
            string followingID = fItems[e.Position].FuserID;
            string followingUserName = fItems[e.Position].FUsername;
            string followingFirst = fItems[e.Position].FFirstname;
            string followingSecond = fItems[e.Position].FLastname;
            string followingProf = fItems[e.Position].FProfession;
            string followingLocation = fItems[e.Position].FCounty;
            string followingDes = fItems[e.Position].FDescription;

            popup.Inflate(Resource.Menu.connsearchoption);
            
            popup.Show();

            popup.MenuItemClick += async (s, a) =>
            {
                switch (a.Item.ItemId)
                {
                    case Resource.Id.view:
                        ISharedPreferences editor = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                        ISharedPreferencesEditor edit = editor.Edit();
                        // Reads from the loaded list when the menu item is clicked. The delete
                        // branch instead uses values captured when the popup opened.
                        string userProf = fItems[e.Position].FUsername;
                        username = pref.GetString("Username", "User");
                        // Username is written back unchanged next to Userprofile, which holds the
                        // followed user's name. Commit writes synchronously, so both values are
                        // stored before ViewProfile starts.
                        edit.PutString("Username", username);
                        edit.PutString("Userprofile", userProf);
                        edit.Commit();
                        StartActivity(typeof(ViewProfile));
                        break;

                    case Resource.Id.unfollow:
                        FollowingUser followingUser = new FollowingUser()
                        {
                            ID = followActID,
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
                            await Client.GetTable<FollowingUser>().DeleteAsync(followingUser);
                        }
                        catch
                        {
                            Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                            // Exits the switch, so Success is shown only when the delete
                            // completed.
                            break;
                        }
                        Toast.MakeText(this, "Success", ToastLength.Short).Show();
                        break;
                    // Any other menu id, such as one added to connsearchoption without a case
                    // here, ends up at the error toast.
                    default:
                        Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                        break;
                }
            };
        }
        private void AllUsersSearch(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Search for an Event", ToastLength.Short).Show();
            StartActivity(typeof(ConnSearch));
        }
        private void HomeProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
            // Unlike in ConnSearch, these navigation handlers leave the preferences untouched and
            // only start the target activity.
            StartActivity(typeof(MainProfile));
        }
        private void EventProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Events(soon)", ToastLength.Short).Show();
            StartActivity(typeof(Events));
        }
        private void ConnectionsProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Your Connections", ToastLength.Short).Show();
            // Starts a new Connections instance, which reloads the followed list from the server.
            StartActivity(typeof(Connections));
        }
        private void LogoutProcess(object sender, EventArgs e)
        {
            // Clears every UserInfo entry with Commit, which writes synchronously, so MainActivity
            // starts with no stored username.
            ISharedPreferences editor = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = editor.Edit();
            edit.Clear();
            edit.Commit();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
