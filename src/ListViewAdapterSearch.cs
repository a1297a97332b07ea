/*
 * Binds FollowingUser rows to ListView_RowFollow, one followed member per position, with the first
 * and last names joined into one field.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace ProEventsApp
{
    /// <summary>
    /// Shows FollowingUser rows, the people a member follows, one ListView_RowFollow each.
    /// </summary>
    class ListViewAdapterSearch : BaseAdapter<FollowingUser>
    {
        private List<FollowingUser> mItems;
        private Activity mContext;

        /// <summary>
        /// Keeps the caller's list itself; no copy is made.
        /// </summary>
        public ListViewAdapterSearch(Activity context, List<FollowingUser> items)
        {
            mItems = items;
            mContext = context;
        }

        public override int Count => mItems.Count;

        public override long GetItemId(int position)
        {
            return position;
        }

        public override FollowingUser this[int position] => mItems[position];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses convertView when one is given, and sets each of the five fields every time.
            View row = convertView ?? mContext.LayoutInflater.Inflate(Resource.Layout.ListView_RowFollow, null, false);
            row.FindViewById<TextView>(Resource.Id.txtUserNameRowFol).Text = mItems[position].FUsername;
            // The names are joined with one space: FFirstname Ann and FLastname Lee give Ann Lee.
            // A null part counts as empty, so a null first name gives a space followed by Lee.
            row.FindViewById<TextView>(Resource.Id.txtFullNameRowFol).Text = mItems[position].FFirstname + " " + mItems[position].FLastname;
            row.FindViewById<TextView>(Resource.Id.txtCatRowFol).Text = mItems[position].FProfession;
            row.FindViewById<TextView>(Resource.Id.txtLocationRowFol).Text = mItems[position].FCounty;
            row.FindViewById<TextView>(Resource.Id.txtDescriptionRowFol).Text = mItems[position].FDescription;
            return row;
        }
    }
}
