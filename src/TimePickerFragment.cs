/*
 * Shows a time picker dialog opened on the current hour and minute, in 24-hour or 12-hour layout
 * to match the device setting, and passes the chosen time to the callback given to NewInstance.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text.Format;
using Android.Util;
using Android.Widget;

namespace ProEventsApp
{
    public class TimePickerFragment : DialogFragment, TimePickerDialog.IOnTimeSetListener
    {
        public static readonly string TAG = "MyTimePickerFragment";

        Action<DateTime> timeSelected = delegate { };

        public static TimePickerFragment NewInstance(Action<DateTime> time)
        {
            TimePickerFragment frag = new TimePickerFragment();
            frag.timeSelected = time;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currentTime = DateTime.Now;

            bool is24HourFormat = DateFormat.Is24HourFormat(Activity);
            TimePickerDialog dialog = new TimePickerDialog(Activity, this, currentTime.Hour, currentTime.Minute, is24HourFormat);
            return dialog;
        }

        public void OnTimeSet(TimePicker view, int hour, int minute)
        {
            DateTime currentTime = DateTime.Now;
            // Only hour and minute come from the dialog; the date part is today's and seconds are
            // zero, so 14 and 30 give today at 14:30:00.
            DateTime hourMinute = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, hour, minute, 0);
            Log.Debug(TAG, hourMinute.ToLongTimeString());
            timeSelected(hourMinute);
        }
    }
}
