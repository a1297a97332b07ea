/*
 * Lets a user create an event. OnCreate wires the date and time buttons to picker dialogs whose
 * callbacks write the chosen value into text views, fills the category and location spinners from
 * array resources, and sends save clicks to ValidateForm. ValidateForm checks name, date and
 * description in that order and, when all three are filled, awaits TrySave. TrySave reads the same
 * views and inserts an event row, then an attendance row, using the username from preferences and
 * the static mobile service client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;

namespace ProEventsApp
{
    [Activity(Label = "CreateEventForm")]
    public class CreateEventForm : Activity
    {
        /// <summary>
        /// Static, so it is opened once for the type, in private mode and from the application
        /// context rather than from this activity.
        /// </summary>
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// Read once as each instance is constructed; with no stored Username it is "User", and
        /// TrySave writes that value as both creator and attendee.
        /// </summary>
        string username = pref.GetString("Username", "User");

        public static MobileServiceClient Client = new MobileServiceClient("https://events-backend.example");
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.createEvent);

            Button dateOnTime = FindViewById<Button>(Resource.Id.btn_EventDate);
            dateOnTime.Click += DateOnClick;

            Button timeOnTime = FindViewById<Button>(Resource.Id.btn_EventTime);
            timeOnTime.Click += TimeOnClick;

            Spinner spinner_eventCategory = FindViewById<Spinner>(Resource.Id.eventCategory);
            // The simple item layout draws the closed spinner, and the drop-down layout set next
            // draws the open list; the location spinner below is filled the same way from its own
            // array.
            var adapter_eventCategory = ArrayAdapter.CreateFromResource(this, Resource.Array.Category_arrays, Android.Resource.Layout.SimpleSpinnerItem);
            adapter_eventCategory.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner_eventCategory.Adapter = adapter_eventCategory;

            Spinner spinner_eventLocation = FindViewById<Spinner>(Resource.Id.eventLocation);
            var adapter_eventLocation = ArrayAdapter.CreateFromResource(this, Resource.Array.Catherock_arrays, Android.Resource.Layout.SimpleSpinnerItem);
            adapter_eventLocation.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner_eventLocation.Adapter = adapter_eventLocation;

            View MyButton = FindViewById(Resource.Id.btn_EventSave);
            MyButton.Click += ValidateForm;
        }

        /// <summary>
        /// Saves the event and then a matching attendance row for the creator. ValidateForm awaits
        /// it, so a failed insert reaches ValidateForm.
        /// </summary>
        async Task TrySave()
        {
            // Platform setup for the mobile services library, run before the table calls below.
            CurrentPlatform.Init();
            var eventName = FindViewById<EditText>(Resource.Id.et_eventName);
            var eventLocation = FindViewById<Spinner>(Resource.Id.eventLocation);
            var venueAddress = FindViewById<TextView>(Resource.Id.txt_venueLocation);
            // Date and time are the display text written by the picker callbacks, so they are
            // stored as formatted strings, not as DateTime values.
            var eventDate = FindViewById<TextView>(Resource.Id.txt_EventDate);

            var eventTime = FindViewById<TextView>(Resource.Id.txt_EventTime);

            var eventType = FindViewById<Spinner>(Resource.Id.eventCategory);
            var eventDesc = FindViewById<EditText>(Resource.Id.et_createEventDesc);

            var newEvent = new EventsDB()
            {
                CUsername = username,
                EventName = eventName.Text,
                Location = eventLocation.SelectedItem.ToString(),
                Address = venueAddress.Text,
                Time = eventTime.Text,
                Date = eventDate.Text,
                Category = eventType.SelectedItem.ToString(),
                Description = eventDesc.Text
            };

            await Client.GetTable<EventsDB>().InsertAsync(newEvent);

            // InsertAsync sets the new row's ID on newEvent, so the row is found again by that ID and
            // not by a name that other events may share.
            List<EventsDB> eventsDB = await Client.GetTable<EventsDB>().Where(x => x.ID == newEvent.ID).ToListAsync();

            // AEventID comes from the row read back above; if that read returned no rows,
            // eventsDB[0] throws and the exception reaches ValidateForm like an insert failure.
            var newAttendance = new AttendingDB()
            {
                ACreator = username,
                AUsername = username,
                AEventName = eventName.Text,
                AEventID = eventsDB[0].ID,
                ALocation = eventLocation.SelectedItem.ToString(),
                AAdress = venueAddress.Text,
                ADate = eventDate.Text,
                ATime = eventTime.Text,
                ACategory = eventType.SelectedItem.ToString(),
                ADescription = eventDesc.Text
            };

            // The two inserts are separate calls, so a failure here comes after the event row is
            // already stored; the exception still reaches ValidateForm.
            await Client.GetTable<AttendingDB>().InsertAsync(newAttendance);


        }

        void DateOnClick(object sender, EventArgs e)
        {
            // The delegate runs when the user confirms a date and writes it in the current
            // culture's long date pattern; ValidateForm tests that text for emptiness.
            DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
            {
                TextView eventDate = (TextView)FindViewById(Resource.Id.txt_EventDate);
                eventDate.Text = time.ToLongDateString();
            });
            frag.Show(FragmentManager, DatePickerFragment.TAG);
        }

        void TimeOnClick(object sender, EventArgs e)
        {
            TimePickerFragment frag = TimePickerFragment.NewInstance(delegate (DateTime time)
            {
                TextView eventTime = (TextView)FindViewById(Resource.Id.txt_EventTime);
                // ToShortTimeString follows the current culture, so the stored time can be in
                // 12-hour or 24-hour form whatever layout the dialog used.
                eventTime.Text = time.ToShortTimeString();
            });
            frag.Show(FragmentManager, TimePickerFragment.TAG);
        }

        async void ValidateForm(object sender, EventArgs e)
        {
            EditText eventName = (EditText)FindViewById(Resource.Id.et_eventName);
            TextView eventDate = (TextView)FindViewById(Resource.Id.txt_EventDate);
            EditText eventDescription = (EditText)FindViewById(Resource.Id.et_createEventDesc);
            bool status = false;

            // The checks stop at the first empty field, so one error marker is set per click; time
            // and venue address are not checked.
            if (eventName.Text == "")
            {
                eventName.Error = "Cannot be Empty";
                eventName.RequestFocus();
            }
            else if (eventDate.Text == "")
            {
                eventDate.Error = "Cannot be Empty";
                eventDate.RequestFocus();
            }
            else if (eventDescription.Text == "")
            {
                eventDescription.Error = "Cannot be Empty";
                eventDescription.RequestFocus();
            }
            else
            {
                status = true;
            }

            // The toast and navigation run only after the save has completed.
            if (status == true)
            {
                // Any exception from the inserts or the lookup lands in the catch, which shows a
                // toast and returns, leaving the user on the form with the entered values.
                try
                {
                    await TrySave();
                }
                catch
                {
                    Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                    return;
                }
                Toast.MakeText(this, "Event Created Successfully", ToastLength.Short).Show();
                StartActivity(typeof(Events));
            }

        }
    }
}
