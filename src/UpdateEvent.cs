/*
 * Lets a user edit an event they created and writes the changes to the mobile service backend.
 * OnCreate fills the category and county spinners and wires the date, time and save buttons. The
 * date and time pickers are dialog fragments that pass the chosen value back through a callback,
 * which writes formatted text into the dateU and timeU views. ValidateForm checks the name, date
 * and address, and only when all are filled does it await TrySave. TrySave updates the event row
 * and then the creator's attendance row, building both from the same form values and from the ids
 * and username read from the "UserInfo" preferences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;
using Java.Util;
using Android.Text.Format;
using Android.Util;
using ProEventsApp;

namespace ProEventsApp
{
    [Activity(Label = "EventEvent")]
    public class UpdateEvent : Activity
    {
        /// <summary>
        /// Static, so every UpdateEvent instance shares one client.
        /// </summary>
        public static MobileServiceClient Client = new MobileServiceClient("https://events-backend.example");
        /// <summary>
        /// Opened once, when the class is first used; the instance fields below read from it.
        /// </summary>
        static ISharedPreferences pref = Application.Context.GetSharedPreferences("UserInfo", FileCreationMode.Private);
        ISharedPreferencesEditor edit = pref.Edit();
        /// <summary>
        /// These initializers run each time the activity is constructed, so they hold the
        /// preference values of that moment.
        /// </summary>
        string username = pref.GetString("Username", "User");
        string eventid = pref.GetString("Event", "");
        string id = pref.GetString("ID", "");

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The EventView layout must contain every id looked up below, or FindViewById returns
            // null and the next call throws.
            SetContentView(Resource.Layout.EventView);

            Button date = FindViewById<Button>(Resource.Id.dateBtn);
            date.Click += DateOnClick;
            Button time = FindViewById<Button>(Resource.Id.timeBtn);
            time.Click += TimeOnClick;
            var categorySpinner = FindViewById<Spinner>(Resource.Id.categorySpinnerU);
            // The spinner shows the categories array; TrySave stores the chosen entry's text
            // through SelectedItem.ToString().
            var adapter = ArrayAdapter.CreateFromResource(
                    this, Resource.Array.categories, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            categorySpinner.Adapter = adapter;

            var locationSpinner = FindViewById<Spinner>(Resource.Id.locationSpinnerU);
            var locationadapter = ArrayAdapter.CreateFromResource(
                    this, Resource.Array.Counties, Android.Resource.Layout.SimpleSpinnerItem);
            locationadapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            locationSpinner.Adapter = locationadapter;

            var save = FindViewById(Resource.Id.saveBtnE);
            // Saving goes through ValidateForm, which calls TrySave only after its checks pass.
            save.Click += ValidateForm;
        }
        private async Task TrySave()
        {
            // Sets up mobile services platform support before the tables are used.
            CurrentPlatform.Init();
            EditText eventNameU = (EditText)FindViewById(Resource.Id.eventNameU);
            EditText eventAddressU = (EditText)FindViewById(Resource.Id.eventAddressU);
            Spinner eventlocationU = (Spinner)FindViewById(Resource.Id.locationSpinnerU);
            TextView dateU = (TextView)FindViewById(Resource.Id.dateU);
            Button dateBtn = FindViewById<Button>(Resource.Id.dateBtn);
            dateBtn.Click += DateOnClick;
            Button timeBtn = FindViewById<Button>(Resource.Id.timeBtn);
            timeBtn.Click += TimeOnClick;
            TextView timeU = (TextView)FindViewById(Resource.Id.timeU);
            Spinner eventCategoryU = (Spinner)FindViewById(Resource.Id.categorySpinnerU);
            EditText eventDescriptionU = (EditText)FindViewById(Resource.Id.eventDescriptionU);

            // ID comes from preferences, so UpdateAsync replaces the existing event row instead of
            // adding one; every other field is overwritten with the current form contents.
            EventsDB newEvent = new EventsDB()
            {
                ID = id,
                CUsername = username,
                EventName = eventNameU.Text,
                Location = eventlocationU.SelectedItem.ToString(),
                Address = eventAddressU.Text,
                Time = timeU.Text,
                Date = dateU.Text,
                Category = eventCategoryU.SelectedItem.ToString(),
                Description = eventDescriptionU.Text,
            };

            // Awaited before the attendance query, so a failed event update throws to
            // ValidateForm's catch and the attendance row is left as it was.
            await Client.GetTable<EventsDB>().UpdateAsync(newEvent);

            var table = Client.GetTable<AttendingDB>();

            List<AttendingDB> item;
            // Finds the creator's attendance row of this event, by the event id that AEventID holds.
            // Its ID is reused so the update replaces that row instead of adding one; an event
            // without one has no attendance row to update.
            item = await table.Where(x => x.AEventID == this.eventid && x.AUsername == username).ToListAsync();
            // The event update has already succeeded here, so returning leaves only the attendance
            // side unchanged and still counts as success.
            if (item.Count == 0)
            {
                return;
            }

            // Mirrors the event fields under their A-prefixed names; ACreator and AUsername are
            // both the current user because this is the creator's own row.
            AttendingDB newAttendance = new AttendingDB()
            {
                ID = item[0].ID,
                ACreator = username,
                AUsername = username,
                AEventName = eventNameU.Text,
                AEventID = this.eventid,
                AAdress = eventAddressU.Text,
                ALocation = eventlocationU.SelectedItem.ToString(),
                ADate = dateU.Text,
                ATime = timeU.Text,
                ACategory = eventCategoryU.SelectedItem.ToString(),
                ADescription = eventDescriptionU.Text,
            };
            await Client.GetTable<AttendingDB>().UpdateAsync(newAttendance);
        }

        private void DateOnClick(object sender, EventArgs e)
        {
            // The callback runs only when the user confirms a date, and replaces the dateU text
            // with the culture-dependent long date form.
            DatePickerFragmentUp frag = DatePickerFragmentUp.NewInstance(delegate (DateTime time)
            {
                TextView date = (TextView)FindViewById(Resource.Id.dateU);
                date.Text = time.ToLongDateString();

            });

            // TAG names the fragment in the FragmentManager.
            frag.Show(FragmentManager, DatePickerFragmentUp.TAG);
        }

        private void TimeOnClick(object sender, EventArgs e)
        {
            TimePickerFragmentUp frag = TimePickerFragmentUp.NewInstance(delegate (DateTime time)
            {
                TextView time_U = (TextView)FindViewById(Resource.Id.timeU);
                // Short time format follows the device culture, so it may be 12- or 24-hour text.
                time_U.Text = time.ToShortTimeString();

            });

            frag.Show(FragmentManager, TimePickerFragmentUp.TAG);
        }

        /// <summary>
        /// async void, as a click handler must be; TrySave's exceptions are caught here, because
        /// nothing else awaits this method.
        /// </summary>
        async void ValidateForm(object sender, EventArgs e)
        {
            EditText eventname = (EditText)FindViewById(Resource.Id.eventNameU);
            TextView date = (TextView)FindViewById(Resource.Id.dateU);
            EditText address = (EditText)FindViewById(Resource.Id.eventAddressU);

            bool flag = false;

            // Checks run in order and stop at the first empty field, so only one error shows at a
            // time; text made only of spaces counts as filled.
            if (eventname.Text == "")
            {
                eventname.Error = "Cannot be Empty";
                eventname.RequestFocus();
            }
            else if (date.Text == "")
            {
                date.Error = "Cannot be Empty";
                date.RequestFocus();
            }
            else if (address.Text == "")
            {
                address.Error = "Cannot be Empty";
                address.RequestFocus();
            }
            else
            {
                flag = true;
            }
            if (flag == true)
            {
                try
                {
                    // Any exception from either table update shows a toast and keeps the form open
                    // with its values.
                    await TrySave();
                }
                catch
                {
                    Toast.MakeText(this, "An error has occured, please try again.", ToastLength.Short).Show();
                    return;
                }
                // Reached only after both awaited updates have finished.
                Toast.MakeText(this, "Event Updated Successfully", ToastLength.Short).Show();
                edit.PutString("Username", username);
                StartActivity(typeof(MyEvents));
            }
        }
    }

    /// <summary>
    /// Shows a date picker set to today and hands the confirmed date to the callback given to
    /// NewInstance.
    /// </summary>
    public class DatePickerFragmentUp : DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        /// <summary>
        /// Gives "X:" followed by the upper-cased class name; it is used as the fragment tag and
        /// the log tag.
        /// </summary>
        public static readonly string TAG = "X:" + typeof(DatePickerFragmentUp).Name.ToUpper();
        /// <summary>
        /// Defaults to a no-op, so OnDateSet can call it even when no callback was set.
        /// </summary>
        Action<DateTime> dateSelectedU = delegate { };

        public static DatePickerFragmentUp NewInstance(Action<DateTime> date)
        {
            DatePickerFragmentUp frag = new DatePickerFragmentUp();
            frag.dateSelectedU = date;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currentTime = DateTime.Now;
            // DatePickerDialog counts months from 0, so DateTime month 6 is passed as 5.
            DatePickerDialog dialog = new DatePickerDialog(Activity,
                this,
                currentTime.Year,
                currentTime.Month - 1,
                currentTime.Day);
            return dialog;
        }

        public void OnDateSet(DatePicker view, int year, int month, int day)
        {
            // Turns the 0-based month back into DateTime's 1-based one, so picker month 5 becomes
            // 6.
            DateTime time = new DateTime(year, month + 1, day);
            Log.Debug(TAG, time.ToLongDateString());
            dateSelectedU(time);
        }
    }

    /// <summary>
    /// Shows a time picker set to the current time and hands the confirmed time to the callback
    /// given to NewInstance.
    /// </summary>
    public class TimePickerFragmentUp : DialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        public static readonly string TAG = "MyTimePickerFragment";
        Action<DateTime> timeSelectedU = delegate { };

        public static TimePickerFragmentUp NewInstance(Action<DateTime> time)
        {
            TimePickerFragmentUp frag = new TimePickerFragmentUp();
            frag.timeSelectedU = time;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currentTime = DateTime.Now;
            // Follows the device's 24-hour setting, so the dialog matches the system clock style.
            bool is24HourFormat = DateFormat.Is24HourFormat(Activity);
            TimePickerDialog dialog = new TimePickerDialog(Activity, this,
                currentTime.Hour,
                currentTime.Minute, is24HourFormat);
            return dialog;
        }

        public void OnTimeSet(TimePicker view, int hour, int minute)
        {
            DateTime currentTime = DateTime.Now;
            // Puts the chosen hour and minute on today's date with zero seconds; the caller only
            // formats the time part.
            DateTime selectedTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day,
                hour, minute, 0);
            Log.Debug(TAG, selectedTime.ToLongTimeString());
            timeSelectedU(selectedTime);
        }
    }
}
