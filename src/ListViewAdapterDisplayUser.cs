/*
 * Binds UserProf profiles to ListView_RowUser rows, showing the username, profession, county and
 * description for each position.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace ProEventsApp
{
    /// <summary>
    /// Shows UserProf rows, one ListView_RowUser each.
    /// </summary>
    class ListViewAdapterDisplayUser : BaseAdapter<UserProf>
    {
        private List<UserProf> mItems;
        private Activity mContext;

        public ListViewAdapterDisplayUser(Activity context, List<UserProf> items)
        {
            mItems = items;
            mContext = context;
        }

        public override int Count => mItems.Count;

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Indexes the held list directly, so a position at or past Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override UserProf this[int position] => mItems[position];

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row keeps its view but has all four fields rewritten, so it never shows
            // the previous profile's text.
            View row = convertView ?? mContext.LayoutInflater.Inflate(Resource.Layout.ListView_RowUser, null, false);
            row.FindViewById<TextView>(Resource.Id.txtUserNameRow).Text = mItems[position].Username;
            // Profession fills the view named for category, and County fills the one named for
            // location.
            row.FindViewById<TextView>(Resource.Id.txtUserCategoryRow).Text = mItems[position].Profession;
            row.FindViewById<TextView>(Resource.Id.txtUserLocationRow).Text = mItems[position].County;
            row.FindViewById<TextView>(Resource.Id.txtUserDescriptionRow).Text = mItems[position].Description;
            return row;
        }
    }
}
