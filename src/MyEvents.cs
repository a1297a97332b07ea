/*
 * Lists the events created by the signed-in member and offers a popup menu for each one. The
 * member's name is read from UserInfo when the activity object is made, and the events are fetched
 * in OnCreate. The same list then backs both the adapter and the item click, so a clicked position
 * indexes the event shown there. Edit stores the event's ID and opens UpdateEvent; send
 * notification e-mails every attendee who has an address.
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
    /// The events the signed-in member created: edit one, remind its followers by e-mail.
    /// </summary>
    [Activity(Label = "MyEvents")]
    public class MyEvents : Activity
    {
        /// <summary>
        /// This class has its own static client, separate from MainActivity.Client, created when
        /// the class is first used.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://events-backend.example");
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read once, when the instance is constructed. With no Username key the default User is
        /// used, and then only events created by User match.
        /// </summary>
        string username = pref.GetString("Username", "User");

        private List<EventsDB> mItems;
        private ListView mListView;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.My_Events);

            // The buttons are wired before the fetch, so they work even when the fetch fails.
            View btnHome = FindViewById(Resource.Id.btnHome);
            View btnEvents = FindViewById(Resource.Id.btnEvents);
            View btnConnections = FindViewById(Resource.Id.btnConnections);
            View btnLogout = FindViewById(Resource.Id.btnLogout);
            btnHome.Click += HomeProcess;
            btnEvents.Click += EventProcess;
            btnConnections.Click += ConnectionsProcess;
            btnLogout.Click += LogoutProcess;

            mListView = FindViewById<ListView>(Resource.Id.myListViewEP);
            CurrentPlatform.Init();
            try
            {
                mItems = await Client.GetTable<EventsDB>().Where(x => x.CUsername == username).ToListAsync();
            }
            catch
            {
                Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                // Returning here leaves the list with no adapter and no click handler, so it stays
                // empty and taps do nothing.
                return;
            }
            mListView.Adapter = new ListViewAdapter(this, mItems);
            mListView.ItemClick += MListView_ItemClick;
        }

        private void MListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            PopupMenu menu = new PopupMenu(this, e.View);
            // Taken at click time and captured by the handler below, so the menu acts on the row
            // that was tapped.
            EventsDB myEvent = mItems[e.Position];
            menu.Inflate(Resource.Layout.MyMenu);
            menu.Show();
            // Subscribing after Show is enough, since a menu item can only be chosen later.
            menu.MenuItemClick += async (s, a) =>
            {
                switch (a.Item.ItemId)
                {
                    // UpdateEvent writes the event row by "ID" and finds its attendance row by "Event".
                    case Resource.Id.EditEvent:
                        edit.PutString("Username", username);
                        edit.PutString("ID", myEvent.ID);
                        edit.PutString("Event", myEvent.ID);
                        edit.Commit();
                        StartActivity(typeof(UpdateEvent));
                        break;
                    case Resource.Id.SendNotification:
                        try
                        {
                            // Attendance rows are matched by AEventID. The e-mails go out one at a
                            // time, each awaited before the next.
                            var attending = await Client.GetTable<AttendingDB>().Where(x => x.AEventID == myEvent.ID).ToListAsync();
                            foreach (AttendingDB attendee in attending)
                            {
                                // Rows with a null or empty AUserEmail are skipped: with three
                                // attendees of whom the second has no address, two e-mails are
                                // sent.
                                if (!string.IsNullOrEmpty(attendee.AUserEmail))
                                {
                                    await EmailContext.SendEmailNoticeAsync(attendee.AUserEmail, myEvent);
                                }
                            }
                        }
                        catch
                        {
                            // Any failed query or send ends the loop. E-mails already sent are not
                            // undone, and Success is not shown.
                            Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                            break;
                        }
                        Toast.MakeText(this, "Success", ToastLength.Short).Show();
                        break;
                    case Resource.Id.CancelEvent:
                        // Only shows a toast; the event itself is left unchanged.
                        Toast.MakeText(this, "Cancelled", ToastLength.Short).Show();
                        break;
                    default:
                        Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                        break;
                }
            };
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
            edit.Clear();
            edit.Apply();
            Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
            StartActivity(typeof(MainActivity));
        }
    }
}
