/*
 * Shows a date picker dialog opened on today's date and hands the chosen date to the callback
 * given to NewInstance; the callback starts as a no-op, so OnDateSet still works on a fragment
 * built without NewInstance.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;

using Android.Content;
using Android.Util;

namespace ProEventsApp
{
    public class DatePickerFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();
        Action<DateTime> dateSelected = delegate { };

        public static DatePickerFragment NewInstance(Action<DateTime> date)
        {
            DatePickerFragment frag = new DatePickerFragment();
            frag.dateSelected = date;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime currentDate = DateTime.Now;
            // Android months run 0 to 11, so the current month is shifted down by one.
            DatePickerDialog dialog = new DatePickerDialog(Activity, this, currentDate.Year, currentDate.Month - 1, currentDate.Day);
            return dialog;
        }

        public void OnDateSet(DatePicker view, int year, int month, int day)
        {
            // The 0-based month is shifted back up; for example, 2 from the dialog becomes month
            // 3.
            DateTime currentDate = new DateTime(year, month + 1, day);
            Log.Debug(TAG, currentDate.ToLongDateString());
            dateSelected(currentDate);
        }
    }
}
