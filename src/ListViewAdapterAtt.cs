/*
 * Binds AttendingDB rows to the same ListView_Row layout that ListViewAdapter uses, so attended
 * events look like any other event. The A-prefixed fields map onto the same seven text views.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace ProEventsApp
{
    /// <summary>
    /// Shows AttendingDB rows, the events a member follows, one ListView_Row each.
    /// </summary>
    class ListViewAdapterAtt : BaseAdapter<AttendingDB>
    {
        private List<AttendingDB> mItems;
        private Activity mContext;

        public ListViewAdapterAtt(Activity context, List<AttendingDB> items)
        {
            // Holds the given list by reference; a null list would make Count throw.
            mItems = items;
            mContext = context;
        }

        public override int Count => mItems.Count;

        public override long GetItemId(int position)
        {
            // The position doubles as the id; it does not identify an AttendingDB row.
            return position;
        }

        public override AttendingDB this[int position] => mItems[position];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses the recycled view when Android supplies one and otherwise inflates a new row.
            // All seven fields are overwritten either way.
            View row = convertView ?? mContext.LayoutInflater.Inflate(Resource.Layout.ListView_Row, null, false);
            row.FindViewById<TextView>(Resource.Id.txtEventNameRow).Text = mItems[position].AEventName;
            row.FindViewById<TextView>(Resource.Id.txtEventCreatorRow).Text = mItems[position].ACreator;
            row.FindViewById<TextView>(Resource.Id.txtEventLocationRow).Text = mItems[position].ALocation;
            row.FindViewById<TextView>(Resource.Id.txtEventDateRow).Text = mItems[position].ADate;
            row.FindViewById<TextView>(Resource.Id.txtEventTimeRow).Text = mItems[position].ATime;
            row.FindViewById<TextView>(Resource.Id.txtEventCategoryRow).Text = mItems[position].ACategory;
            row.FindViewById<TextView>(Resource.Id.txtEventDescriptionRow).Text = mItems[position].ADescription;
            return row;
        }
    }
}
