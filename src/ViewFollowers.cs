/*
 * Lists the users who follow the logged-in user and lets them open or follow one of them. OnCreate
 * fetches the FollowingUser rows whose FUsername is the stored Username, then looks up each row's
 * Username in UserProf and collects the matched profiles in prof. The list is bound to prof, and a
 * tap uses its position to index prof again, opening a popup menu. The menu either stores the
 * picked name under "Userprofile" and starts ViewProfile, or inserts a new FollowingUser row with
 * the logged-in user as follower. The remaining buttons start other activities; logout clears all
 * preferences.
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
    [Activity(Label = "ViewFollowers")]
    public class ViewFollowers : Activity
    {
        //This activity allows the people to view what people are following them
        public static MobileServiceClient Client = new MobileServiceClient("https://mobile-backend.example");
        static ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read once when the instance is constructed, with "User" as the fallback when nobody is
        /// stored.
        /// </summary>
        string username = pref.GetString("Username", "User");
        private ListView fListView;
        List<FollowingUser> tableFollow = new List<FollowingUser>();
        /// <summary>
        /// Assigned the same list object as tableFollow, not a copy.
        /// </summary>
        private List<FollowingUser> fItems;
        List<UserProf> prof = new List<UserProf>();
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.Followers);
            fListView = this.FindViewById<ListView>(Resource.Id.listView1);

            //Creates buttons for each option and links them with their corresponding code
            var findBTN = FindViewById(Resource.Id.AllUserFollowBTN);
            var homeBTN = FindViewById(Resource.Id.HomeBTN);
            var eventsBTN = FindViewById(Resource.Id.EventBTN);
            var connBTN = FindViewById(Resource.Id.ConnectionsBTN);
            var logout = FindViewById(Resource.Id.LogoutBTN);
            homeBTN.Click += HomeProcess;
            eventsBTN.Click += EventProcess;
            connBTN.Click += ConnectionsProcess;
            logout.Click += LogoutProcess;
            findBTN.Click += AllUsersSearch;

            //The two lines below are here to help the app connect to the database
            CurrentPlatform.Init();

            try
            {
                // Rows store the follower in Username and the followed user in FUsername, the same
                // shape the FollowBTN insert below writes, so matching FUsername against the
                // logged-in name yields that user's followers.
                tableFollow = await Client.GetTable<FollowingUser>().Where(x => (x.FUsername == username)).ToListAsync();

                //The code above gets the username off the database and places them in a table (table)
                //This code displays the current person being followed

                fItems = tableFollow;

                // One UserProf query per follower, awaited one after another, so N followers cost
                // N round trips and prof keeps the order of tableFollow.
                for (int i = 0; i < fItems.Count; i++)
                {
                    string fListItem = fItems[i].Username;

                    // fListItem is a fresh local on each pass, so each query's lambda filters on
                    // its own follower's name.
                    List<UserProf> profiles = await Client.GetTable<UserProf>().Where(x => x.Username == fListItem).ToListAsync();
                    //A follower without a profile is left out; the list shows prof and taps index it
                    if (profiles.Count > 0)
                    {
                        // Only the first match is kept if several profiles share a username. With
                        // three followers where the second has no profile, prof holds two entries
                        // and positions 0 and 1 map to the first and third.
                        prof.Add(profiles[0]);
                    }
                }
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                // Returning here skips binding the adapter and the click handler, so after a
                // failure the list is empty and taps do nothing.
                return;
            }
            ListViewAdapterDisplayUser adapter = new ListViewAdapterDisplayUser(this, prof);
            fListView.Adapter = adapter;
            // Attached after the adapter is bound, so every tap position is a valid index into
            // prof.
            fListView.ItemClick += FListView_ItemClick;
            
        }

        private void FListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // GetChildAt counts only visible rows, so the absolute position is shifted; tapping
            // item 12 while item 10 is first visible anchors the menu to child 2.
            PopupMenu menu = new PopupMenu(this, fListView.GetChildAt(e.Position - fListView.FirstVisiblePosition));
            CurrentPlatform.Init();
            // The tapped profile's fields are copied now so the follow branch can build its row
            // when the menu item is picked.
            string followingID = prof[e.Position].userID;
            string followingUserName = prof[e.Position].Username;
            string followingFirst = prof[e.Position].Firstname;
            string followingSecond = prof[e.Position].Lastname;
            string followingProf = prof[e.Position].Profession;
            string followingLocation = prof[e.Position].County;
            string followingDes = prof[e.Position].Description;
            menu.Inflate(Resource.Menu.viewProfileMenu);

            //This section is bout following another users and viewing their profile
            menu.Show();
            // A new PopupMenu is built on every tap, so each menu carries exactly one handler.
            menu.MenuItemClick += async (s, a) =>
            {
                var itemId = a.Item.ItemId;
                switch (itemId)
                {
                    case Resource.Id.viewProfileBTN:
                        ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
                        ISharedPreferencesEditor edit = pref.Edit();
                        string profileName = prof[e.Position].Username;
                        // Re-reads the logged-in name from preferences and also overwrites the
                        // field with it.
                        username = pref.GetString("Username", "User");
                        //This part of the code makes it possible for the user seemlessly go back to their view followers activity by placing the username of the person they were viewing
                        edit.PutString("Username", username);
                        // ViewProfile reads Userprofile in its field initializers, so the key must
                        // be committed before StartActivity constructs it.
                        edit.PutString("Userprofile", profileName);
                        edit.Commit();
                        StartActivity(typeof(ViewProfile));
                        break;
                    case Resource.Id.FollowBTN:
                        // The logged-in user becomes the follower (Username) and the tapped
                        // profile the followed user (the F fields), matching the shape that
                        // OnCreate queries.
                        var insert = new FollowingUser
                        {
                            Username = username,
                            FuserID = followingID,
                            FUsername = followingUserName,
                            FFirstname = followingFirst,
                            FLastname = followingSecond,
                            FProfession = followingProf,
                            FCounty = followingLocation,
                            FDescription = followingDes,
                        };
                        try
                        {
                            await Client.GetTable<FollowingUser>().InsertAsync(insert);
                        }
                        catch
                        {
                            Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                            // Leaves the switch without showing the "Followed" toast.
                            break;
                        }
                        Toast.MakeText(this, "Followed", ToastLength.Short).Show();
                        break;
                    // Reached only for a menu item other than the two handled above.
                    default:
                        Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                        break;
                }
            };
        }
        private void AllUsersSearch(object sender, EventArgs e)//If button clicked and this function is called then a toast will pop up and the Intent to all users search page
        {
            Toast.MakeText(this, "Search for an Event", ToastLength.Short).Show();
            StartActivity(typeof(ConnSearch));
        }
        private void HomeProcess(object sender, EventArgs e)
        {
            Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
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
            StartActivity(typeof(Connections));
        }
        private void LogoutProcess(object sender, EventArgs e)
        {
            ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
            ISharedPreferencesEditor edit = pref.Edit();
            edit.Clear();
            edit.Commit();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
