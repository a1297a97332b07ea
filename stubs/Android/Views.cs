// Stand-in for Android's views and widgets (Mono.Android), with only the members that the app calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using AndroidStandIn;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }

        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Android sets the view's background from the resource; this stub ignores the id and draws
        /// nothing.
        /// </summary>
        public void SetBackgroundResource(int resid)
        {
        }

        public View FindViewById(int id)
        {
            return Tree().FirstOrDefault(view => view.Id == id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal virtual IEnumerable<View> Tree()
        {
            yield return this;
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public void AddView(View child)
        {
            Children.Add(child);
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < Children.Count ? Children[index] : null;
        }

        internal override IEnumerable<View> Tree()
        {
            return base.Tree().Concat(Children.SelectMany(child => child.Tree()));
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public class LayoutInflater
    {
        /// <summary>
        /// root and attachToRoot are ignored. Android, with attachToRoot true, adds the view to
        /// root and returns root, but here the new view is always returned unattached.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return AppResources.Inflate(resource);
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// The context and duration are ignored; Show only records the text for the next screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(text);
        }

        public void Show()
        {
            Device.Current.Toast(text);
        }
    }

    public class TextView : View
    {
        string text = "";

        // As on Android, a change of text hides the error shown.
        public string Text
        {
            get => text;
            set
            {
                text = value;
                Error = null;
            }
        }

        public string Error { get; set; }

        /// <summary>
        /// Always returns true and moves no focus, while Android returns whether the view actually
        /// took focus.
        /// </summary>
        public bool RequestFocus()
        {
            return true;
        }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class ImageView : View
    {
        internal Drawable Drawable;

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }
    }

    public class DatePicker : View
    {
    }

    public class TimePicker : View
    {
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }

        public abstract object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override object GetItem(int position)
        {
            return this[position];
        }
    }

    public class ArrayAdapter : BaseAdapter
    {
        readonly string[] items;

        ArrayAdapter(string[] items)
        {
            this.items = items;
        }

        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId)
        {
            return new ArrayAdapter(AppResources.StringArray(textArrayResId));
        }

        public void SetDropDownViewResource(int resource)
        {
        }

        public override int Count => items.Length;

        public override object GetItem(int position)
        {
            return items[position];
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return new TextView { Text = items[position] };
        }
    }

    public class AdapterView : ViewGroup
    {
        public class ItemSelectedEventArgs : EventArgs
        {
            internal ItemSelectedEventArgs(int position, View view)
            {
                Position = position;
                View = view;
            }

            public int Position { get; }
            public View View { get; }
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position, View view)
            {
                Position = position;
                View = view;
            }

            public int Position { get; }
            public View View { get; }
        }

        internal BaseAdapter Items;

        /// <summary>
        /// Fixed at 0, while Android gives the position of the first row scrolled into view.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public object GetItemAtPosition(int position)
        {
            return Items.GetItem(position);
        }
    }

    public class Spinner : AdapterView
    {
        internal int Selected;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        // As on a device, the first item is selected, and reported, once the screen is laid out.
        public BaseAdapter Adapter
        {
            get => Items;
            set
            {
                Items = value;
                Selected = 0;
                Device.Current.Post(_ =>
                {
                    if (Items == value && value.Count > 0)
                    {
                        ItemSelected?.Invoke(this, new ItemSelectedEventArgs(0, null));
                    }
                }, null);
            }
        }

        public object SelectedItem => Items != null && Selected < Items.Count ? Items.GetItem(Selected) : null;

        internal void Select(int position)
        {
            if (position != Selected)
            {
                Selected = position;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position, null));
            }
        }
    }

    public class ListView : AdapterView
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;

        // A row view per item, made by the adapter.
        public BaseAdapter Adapter
        {
            get => Items;
            set
            {
                Items = value;
                Children.Clear();
                // Android makes rows lazily for the visible positions and reuses convertView. Here
                // every row is built at once, and convertView is always null.
                for (int i = 0; i < value.Count; i++)
                {
                    AddView(value.GetView(i, null, this));
                }
            }
        }

        internal void PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position, GetChildAt(position)));
        }
    }

    public class PopupMenu
    {
        public class MenuItemClickEventArgs : EventArgs
        {
            internal MenuItemClickEventArgs(IMenuItem item)
            {
                Item = item;
            }

            public IMenuItem Item { get; }
        }

        internal class MenuItem : IMenuItem
        {
            public int ItemId { get; set; }
            internal string Title;
        }

        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public PopupMenu(Context context, View anchor)
        {
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public void Inflate(int menuRes)
        {
            Items.AddRange(AppResources.Menu(menuRes));
        }

        public void Show()
        {
            Device.Current.ShowMenu(this);
        }

        internal void PerformItemClick(MenuItem item)
        {
            MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(item));
        }
    }
}
