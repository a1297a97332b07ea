// Stand-in for the Android host (Mono.Android): the application, activities, shared preferences,
// dialogs and the namespaces the app names, with only the members that the app calls, behaving as
// Android does where the app relies on it. The device that runs them is in Device.cs.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidStandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();

        public static Context Context { get; } = new Application();

        internal static ISharedPreferences Preferences(string name)
        {
            if (!preferences.TryGetValue(name, out var shared))
            {
                preferences[name] = shared = new SharedPreferences();
            }
            return shared;
        }

        // A fresh install: every preferences file is emptied, the objects stay.
        internal static void Reset()
        {
            foreach (var shared in preferences.Values)
            {
                shared.Values.Clear();
            }
        }
    }

    public class Activity : Context
    {
        internal View Content;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void Create()
        {
            OnCreate(null);
        }

        public void SetContentView(int layoutResID)
        {
            Content = AppResources.Inflate(layoutResID);
        }

        public View FindViewById(int id)
        {
            return Content?.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        // As on Android, the new activity starts once the current handler has returned.
        public void StartActivity(Type type)
        {
            Device.Current.Post(_ => Device.Current.Launch(type), null);
        }

        public void Finish()
        {
            Device.Current.Post(_ => Device.Current.Close(this), null);
        }

        public FragmentManager FragmentManager => new FragmentManager(this);

        public AssetManager Assets => new AssetManager();

        public Context ApplicationContext => Application.Context;

        public LayoutInflater LayoutInflater => new LayoutInflater();
    }

    public class FragmentManager
    {
        internal readonly Activity Activity;

        internal FragmentManager(Activity activity)
        {
            Activity = activity;
        }
    }

    public class Dialog
    {
        internal View Content;
    }

    public class DatePickerDialog : Dialog
    {
        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }

        internal readonly IOnDateSetListener Listener;
        internal readonly DateTime Shown;

        // Months are 0-based, as on Android.
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth)
        {
            Listener = listener;
            Shown = new DateTime(year, month + 1, dayOfMonth);
        }
    }

    public class TimePickerDialog : Dialog
    {
        public interface IOnTimeSetListener
        {
            void OnTimeSet(TimePicker view, int hourOfDay, int minute);
        }

        internal readonly IOnTimeSetListener Listener;
        internal readonly TimeSpan Shown;

        /// <summary>
        /// is24HourView is ignored here; on Android it decides whether the picker shows a 12-hour
        /// or a 24-hour clock.
        /// </summary>
        public TimePickerDialog(Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView)
        {
            Listener = listener;
            Shown = new TimeSpan(hourOfDay, minute, 0);
        }
    }

    public class DialogFragment
    {
        public Activity Activity { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return null;
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            Device.Current.Post(_ => Device.Current.ShowDialog(this, OnCreateDialog(null) ?? new Dialog { Content = OnCreateView(Activity.LayoutInflater, null, null) }), null);
        }

        public void Dismiss()
        {
            Device.Current.DismissDialog(this);
        }
    }
}

namespace Android.App.Job
{
    // Named in the app's using directives only.
    static class Namespace
    {
    }
}

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public class Context
    {
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return Android.App.Application.Preferences(name);
        }
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    // One object per name for the process; each editor stages its own changes until Commit or Apply.
    class SharedPreferences : ISharedPreferences
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public string GetString(string key, string defValue)
        {
            return Values.TryGetValue(key, out var value) ? value : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences shared;
            readonly Dictionary<string, string> puts = new Dictionary<string, string>();
            bool clear;

            internal Editor(SharedPreferences shared)
            {
                this.shared = shared;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                puts[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                if (clear)
                {
                    shared.Values.Clear();
                }
                foreach (var put in puts)
                {
                    shared.Values[put.Key] = put.Value;
                }
                clear = false;
                puts.Clear();
                return true;
            }

            /// <summary>
            /// Writes synchronously here. Android updates memory at once and writes the file in the
            /// background, so the values read back are the same.
            /// </summary>
            public void Apply()
            {
                Commit();
            }
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string fileName)
        {
            return AppResources.App.GetManifestResourceStream("Assets/" + fileName) ?? throw new FileNotFoundException(fileName);
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
        public static Drawable CreateFromStream(Stream stream, string srcName)
        {
            // Any non-null stream gives an empty Drawable here without being read; Android decodes
            // the stream and gives null when it cannot.
            return stream == null ? null : new Drawable();
        }
    }
}

namespace Android.Text.Format
{
    public static class DateFormat
    {
        public static bool Is24HourFormat(Context context)
        {
            // Always true in this stub; Android answers from the device's 12- or 24-hour setting.
            return true;
        }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            // Writes nothing and returns 0 here; Android writes the message to the log and returns
            // the number of bytes written.
            return 0;
        }
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Locations
{
    // Named in the app's using directives only.
    static class Namespace
    {
    }
}

namespace Android.Preferences
{
    // Named in the app's using directives only.
    static class Namespace
    {
    }
}

namespace Java.Util
{
    // Named in the app's using directives only.
    static class Namespace
    {
    }
}
