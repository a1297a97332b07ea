/*
 * Binds a list of EventsDB rows to a ListView, filling the seven text fields of a ListView_Row
 * from one event per position. MyEvents and NearbyEvents both use it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace ProEventsApp
{
    /// <summary>
    /// Shows EventsDB rows, one ListView_Row each.
    /// </summary>
    class ListViewAdapter : BaseAdapter<EventsDB>
    {
        private List<EventsDB> mItems;
        private Activity mContext;

        public ListViewAdapter(Activity context, List<EventsDB> items)
        {
            // The caller's list is kept by reference, not copied, so Count and the indexer always
            // read the list as it is now.
            mItems = items;
            mContext = context;
        }

        public override int Count => mItems.Count;

        public override long GetItemId(int position)
        {
            // The id is just the position, so it names the row's place in the list, not a
            // particular event.
            return position;
        }

        public override EventsDB this[int position] => mItems[position];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled convertView is reused as is. Since every field is set below, no text from
            // the row it showed before remains.
            View row = convertView ?? mContext.LayoutInflater.Inflate(Resource.Layout.ListView_Row, null, false);
            row.FindViewById<TextView>(Resource.Id.txtEventNameRow).Text = mItems[position].EventName;
            row.FindViewById<TextView>(Resource.Id.txtEventCreatorRow).Text = mItems[position].CUsername;
            row.FindViewById<TextView>(Resource.Id.txtEventLocationRow).Text = mItems[position].Location;
            row.FindViewById<TextView>(Resource.Id.txtEventDateRow).Text = mItems[position].Date;
            row.FindViewById<TextView>(Resource.Id.txtEventTimeRow).Text = mItems[position].Time;
            row.FindViewById<TextView>(Resource.Id.txtEventCategoryRow).Text = mItems[position].Category;
            row.FindViewById<TextView>(Resource.Id.txtEventDescriptionRow).Text = mItems[position].Description;
            return row;
        }
    }
}
