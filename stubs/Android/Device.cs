// Stand-in for an Android device: a text-mode screen and the main looper. The UI runs on one thread with
// this SynchronizationContext; after each user action the device runs posted work until none is left.
// It reads one action a line and prints the screen after each:
//   type ID TEXT, click ID, select ID ITEM, tap LISTID POSITION, menu ITEMID, date YYYY-MM-DD, time HH:MM, back, quit
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    public class Device : SynchronizationContext
    {
        public static Device Current { get; private set; }

        /// <summary>
        /// Unlike the base SynchronizationContext, which hands posted work to the thread pool, work
        /// here waits in this queue. It runs only inside Drain, on the thread that called Start or
        /// Do.
        /// </summary>
        readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly List<Activity> activities = new List<Activity>();
        readonly List<string> toasts = new List<string>();
        readonly Type launcher;
        int operations;
        DialogFragment fragment;
        Dialog dialog;
        PopupMenu menu;

        // A fresh install of the app: its preferences are empty.
        public Device(Assembly app)
        {
            AppResources.App = app;
            Application.Reset();
            launcher = app.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Current = this;
        }

        bool Closed => activities.Count == 0;

        Activity Activity => activities.LastOrDefault();

        // Starts the launcher activity and gives the screen.
        public string Start()
        {
            Run(() => Launch(launcher));
            return Screen();
        }

        // Performs one action and gives the screen after it. An exception that escapes the app's code ends
        // the app, as on Android, and is thrown from here.
        public string Do(string action)
        {
            var words = action.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            var note = words.Length == 0 ? null : Run(() => Act(words[0], words.Skip(1).ToArray()));
            return (note == null ? "" : note + "\n") + Screen();
        }

        string Act(string verb, string[] args)
        {
            string arg = args.FirstOrDefault();
            switch (verb)
            {
                case "type" when Find(arg) is TextView text:
                    text.Text = args.Length > 1 ? args[1] : "";
                    return null;
                case "click" when Find(arg) is View view:
                    view.PerformClick();
                    return null;
                case "select" when Find(arg) is Spinner spinner:
                    var items = Enumerable.Range(0, spinner.Items.Count).Select(i => spinner.Items.GetItem(i).ToString()).ToList();
                    var index = items.IndexOf(args.Length > 1 ? args[1] : "");
                    if (index < 0)
                    {
                        return "no item '" + (args.Length > 1 ? args[1] : "") + "' in " + arg;
                    }
                    spinner.Select(index);
                    return null;
                case "tap" when Find(arg) is ListView list:
                    if (args.Length < 2 || !int.TryParse(args[1], out var position) || list.GetChildAt(position) == null)
                    {
                        return "no such row in " + arg;
                    }
                    list.PerformItemClick(position);
                    return null;
                case "menu" when menu != null && menu.Items.FirstOrDefault(item => AppResources.Name("Id", item.ItemId) == arg) is PopupMenu.MenuItem chosen:
                    var open = menu;
                    menu = null;
                    open.PerformItemClick(chosen);
                    return null;
                case "date" when dialog is DatePickerDialog picker && DateTime.TryParse(arg, out var date):
                    DismissDialog(fragment);
                    picker.Listener.OnDateSet(new DatePicker(), date.Year, date.Month - 1, date.Day);
                    return null;
                case "time" when dialog is TimePickerDialog picker && TimeSpan.TryParse(arg, out var time):
                    DismissDialog(fragment);
                    picker.Listener.OnTimeSet(new TimePicker(), time.Hours, time.Minutes);
                    return null;
                case "back":
                    if (menu != null)
                    {
                        menu = null;
                    }
                    else if (dialog != null)
                    {
                        DismissDialog(fragment);
                    }
                    else
                    {
                        Close(Activity);
                    }
                    return null;
                default:
                    return "cannot " + string.Join(" ", args.Prepend(verb)) + " on this screen";
            }
        }

        View Find(string name)
        {
            int id = name == null ? 0 : AppResources.Id(name);
            return id == 0 ? null : dialog?.Content?.FindViewById(id) ?? Activity?.FindViewById(id);
        }

        T Run<T>(Func<T> action)
        {
            var previous = SynchronizationContext.Current;
            SetSynchronizationContext(this);
            try
            {
                T result = action();
                Drain();
                return result;
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        // Runs posted work until none is left and no async void handler is still waiting.
        void Drain()
        {
            while (true)
            {
                // A real looper never stops. Here all work posted during an action runs before Do
                // returns, including awaited continuations. A pending handler that posts nothing
                // for 30 seconds ends the run with a TimeoutException.
                if (queue.TryTake(out var work, operations > 0 ? TimeSpan.FromSeconds(30) : TimeSpan.Zero))
                {
                    work.callback(work.state);
                }
                else if (operations == 0)
                {
                    return;
                }
                else
                {
                    throw new TimeoutException("the app's posted work did not finish within 30 seconds");
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add((d, state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            d(state);
        }

        /// <summary>
        /// The base class does nothing here. The count tells Drain that an async void handler is
        /// still waiting, and the empty item posted on completion wakes a waiting Drain so it sees
        /// the count fall.
        /// </summary>
        public override void OperationStarted()
        {
            Interlocked.Increment(ref operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref operations);
            Post(_ => { }, null);
        }

        /// <summary>
        /// Android's startActivity only queues the new activity. Here it is created at once, inside
        /// the caller's handler, and is already the top activity when that handler returns.
        /// </summary>
        internal void Launch(Type type)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activities.Add(activity);
            activity.Create();
        }

        internal void Close(Activity activity)
        {
            activities.Remove(activity);
            menu = null;
            dialog = null;
        }

        internal void ShowDialog(DialogFragment shown, Dialog created)
        {
            fragment = shown;
            dialog = created;
        }

        internal void DismissDialog(DialogFragment dismissed)
        {
            if (fragment == dismissed)
            {
                fragment = null;
                dialog = null;
            }
        }

        internal void ShowMenu(PopupMenu shown)
        {
            menu = shown;
        }

        internal void Toast(string text)
        {
            toasts.Add(text);
        }

        // The activity's label, each view that has an id, an open dialog or menu, and the toasts raised
        // since the last screen.
        public string Screen()
        {
            var screen = new StringBuilder();
            if (Activity == null)
            {
                screen.AppendLine("(the app has closed)");
            }
            else
            {
                screen.AppendLine("== " + AppResources.Label(Activity.GetType()) + " ==");
                Describe(Activity.Content, screen);
            }
            if (dialog is DatePickerDialog date)
            {
                screen.AppendLine("-- date picker, showing " + date.Shown.ToString("yyyy-MM-dd") + " (date YYYY-MM-DD) --");
            }
            else if (dialog is TimePickerDialog time)
            {
                screen.AppendLine("-- time picker, showing " + time.Shown.ToString(@"hh\:mm") + " (time HH:MM) --");
            }
            else if (dialog != null)
            {
                screen.AppendLine("-- dialog --");
                Describe(dialog.Content, screen);
            }
            if (menu != null)
            {
                screen.AppendLine("-- menu: " + string.Join(", ", menu.Items.Select(item => AppResources.Name("Id", item.ItemId) + " (" + item.Title + ")")) + " --");
            }
            foreach (var toast in toasts)
            {
                screen.AppendLine("toast: " + toast);
            }
            toasts.Clear();
            return screen.ToString();
        }

        static void Describe(View view, StringBuilder screen)
        {
            var name = view == null || view.Id == 0 ? null : AppResources.Name("Id", view.Id);
            if (name != null)
            {
                screen.Append("  " + name);
                switch (view)
                {
                    case Button button:
                        screen.Append(" [button] " + button.Text);
                        break;
                    case TextView text:
                        screen.Append(": " + text.Text + (text.Error == null ? "" : "   <error: " + text.Error + ">"));
                        break;
                    case Spinner spinner:
                        screen.Append(" [spinner] " + spinner.SelectedItem);
                        if (spinner.Items != null)
                        {
                            screen.Append("   of " + string.Join(", ", Enumerable.Range(0, spinner.Items.Count).Select(i => spinner.Items.GetItem(i))));
                        }
                        break;
                    case ListView list:
                        screen.Append(" [list] " + list.Children.Count + " rows");
                        for (int i = 0; i < list.Children.Count; i++)
                        {
                            var texts = list.Children[i].Tree().OfType<TextView>().Select(text => text.Text).Where(text => text != "");
                            screen.Append("\n    " + i + ": " + string.Join(" | ", texts));
                        }
                        break;
                    case ImageView image:
                        screen.Append(image.Drawable == null ? " [image] none" : " [image] shown");
                        break;
                    default:
                        screen.Append(" [view]");
                        break;
                }
                screen.AppendLine();
            }
            if (view is ViewGroup group && view is not ListView)
            {
                foreach (var child in group.Children)
                {
                    Describe(child, screen);
                }
            }
        }

        // The console device: the screen after the start and after each action read from input.
        public int RunConsole(TextReader input, TextWriter output)
        {
            try
            {
                output.Write(Start());
                string line;
                while (!Closed && (line = input.ReadLine()) != null && line.Trim() != "quit")
                {
                    output.WriteLine("> " + line);
                    output.Write(Do(line));
                }
                return 0;
            }
            catch (Exception exception)
            {
                output.WriteLine("FATAL EXCEPTION: main");
                output.WriteLine(exception);
                return 1;
            }
        }
    }
}
