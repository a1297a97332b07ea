using Android.App;
using Android.OS;
using Android.Content;
using Android.Preferences;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using Microsoft.WindowsAzure.MobileServices;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.WindowsAzure.MobileServices.Sync;
using System;
using Android;

namespace ProEventsApp

{
	[Activity(Label = "WhoFollowEvent")]
	public class WhoFollowEvent : Activity
	{
		/// <summary>
		/// Unused here; the attendee rows live in WFEItems.
		/// </summary>
		private List<AttendingDB> WFEItemsSP = new List<AttendingDB>();
		private List<AttendingDB> WFEItems;
		private List<UserProf> prof = new List<UserProf>();
		private List<UserProf> list;
		private ListView WFEListView;
		/// <summary>
		/// Field initializers run when the activity object is built, so these read the static
		/// preferences once; values saved later are not seen by this instance.
		/// </summary>
		ISharedPreferencesEditor edit = pref.Edit();
		/// <summary>
		/// Falls back to "User" when no username has been stored.
		/// </summary>
		string username = pref.GetString("Username", "User");
		string eventname = pref.GetString("EventName", "");

		//Setting mobile service client
		public static MobileServiceClient Client = new MobileServiceClient("https://events-backend.example");
		//setting name for SP file
		static ISharedPreferences pref = Android.App.Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);

		/// <summary>
		/// async void: a failed query is caught here and reported with a toast.
		/// </summary>
		protected override async void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Set our view from the layout resource
			SetContentView(Resource.Layout.WhoFollowEvent);

			//Finding list view
			WFEListView = FindViewById<ListView>(Resource.Id.WFEListView);

			//Navigation bar
			View viewHome = FindViewById(Resource.Id.Home);
			View viewEvent = FindViewById(Resource.Id.Events);
			View viewConnections = FindViewById(Resource.Id.Connections);
			View viewLogout = FindViewById(Resource.Id.Logout);

			viewHome.Click += HomeProcess;
			viewEvent.Click += EventProcess;
			viewConnections.Click += ConnectionsProcess;
			viewLogout.Click += LogoutProcess;

			// Called before the first table query made through Client.
			CurrentPlatform.Init();
			try
			{
	            //Loading items into attending DB table, making it into a list, defining how many rows are in there
				IMobileServiceTable<AttendingDB> attending = Client.GetTable<AttendingDB>();
				// Only rows whose event name equals the one stored in preferences; with no stored name
				// this filters on the empty default.
				WFEItems = await attending.Where(x => x.AEventName == eventname).ToListAsync();
				// Profiles are fetched one attendee at a time, so the list appears only after every
				// query has finished.
				for (int i = 0; i < WFEItems.Count; i++)
				{
					//setting temp value for attendee list (meaning each item from the list of attendees will be put into this temp variable)
					var WFEListItem = WFEItems[i].AUsername;
	                //putting in user list
	                IMobileServiceTable<UserProf> user = Client.GetTable<UserProf>();
					//Looking for the username within the profile table, from the list of attendees
				
					list = await user.Where(x => x.Username == WFEListItem).ToListAsync();
					//Putting matches user profiles into a list; an attendee without a profile is left out
					if (list.Count > 0)
					{
						prof.Add(list[0]);
					}

				};
			}
			catch
			{
				Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
				return;
			}



			//Creating the adapter with the matching user profiles for the listview
			var adapter = new ListViewAdapterDisplayUser(this, prof);
			WFEListView.Adapter = adapter;

			//setting listener for clicks
			WFEListView.ItemClick += WFEListView_ItemClick;
		}

		private void HomeProcess(object sender, EventArgs e)
		{
			Toast.MakeText(this, "Home Page", ToastLength.Short).Show();
			// PutString only stages the value; it is saved to the file only if Apply or Commit is
			// called later.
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
			// Clear plus Apply wipes every key in the "UserInfo" file, including EventName.
			edit.Clear();
			edit.Apply();
			Toast.MakeText(this, "Logged Out", ToastLength.Short).Show();
			StartActivity(typeof(MainActivity));
		}



		//Process for attendee being clicked

		private async void WFEListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			PopupMenu menu = new PopupMenu(this, e.View);
			CurrentPlatform.Init();
			IMobileServiceTable<UserProf> userprofile = Client.GetTable<UserProf>();
			try
			{
				// The position indexes prof, the list the adapter shows.
				list = await userprofile.Where(x => x.Username == prof[e.Position].Username).ToListAsync();


				// An empty result makes list[0] throw, which the catch below turns into a toast.
				string followingUsername = list[0].Username;
				string followingID = list[0].userID;
				string followingFirst = list[0].Firstname;
				string followingSecond = list[0].Lastname;
				string followingProf = list[0].Profession;
				string followingLocation = list[0].County;
				string followingDes = list[0].Description;
                //Creating the list menu popup
				menu.Inflate(Resource.Menu.FollowingUserMenu);

				menu.Show();




				// A new PopupMenu is built on every tap, so this handler is attached once per
				// menu.
				menu.MenuItemClick += async (s, a) =>
				{

					//Handling the chosen menu option
					switch (a.Item.ItemId)
					{
						case Resource.Id.follow:
							{
								// Records the current user (Username) as following the tapped
								// profile; the F fields copy that profile's details.
								FollowingUser user = new FollowingUser
								{
									Username = username,
									FuserID = followingID,
									FUsername = followingUsername,
									FFirstname = followingFirst,
									FLastname = followingSecond,
									FProfession = followingProf,
									FCounty = followingLocation,
									FDescription = followingDes
								};
                                //Inserting into "following" table
								try
								{
									await Client.GetTable<FollowingUser>().InsertAsync(user);
								}
								catch
								{
									Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
									break;
								}
								// Reached only if the insert has succeeded; the catch below does
								// not cover this handler.
								Toast.MakeText(this, "Success", ToastLength.Short).Show();
								break;
							}
						case Resource.Id.cancel:
							{
								Toast.MakeText(this, "Cancelled", ToastLength.Short).Show();
								break;
							}
						default:
							{
								// Shown for any menu item other than follow or cancel.
								Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
								break;
							}
					}

				};
			}
			catch
			{
				Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
			}
		}


	}
}
