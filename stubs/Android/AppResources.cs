// Stand-in for Android's resource loading: the app's Resource class gives each id its name, and the
// app's embedded Resources/ files (layouts, menus, string arrays) give their content.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Views;
using Android.Widget;

namespace AndroidStandIn
{
    static class AppResources
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal static Assembly App;

        static Type Kind(string kind)
        {
            return App.GetTypes().First(type => type.Name == "Resource" && !type.IsNested).GetNestedType(kind);
        }

        internal static string Name(string kind, int value)
        {
            return Kind(kind)?.GetFields().FirstOrDefault(field => field.IsLiteral && (int)field.GetRawConstantValue() == value)?.Name;
        }

        internal static int Id(string name)
        {
            var field = Kind("Id").GetField(name.Substring(name.IndexOf('/') + 1));
            return field == null ? 0 : (int)field.GetRawConstantValue();
        }

        static XElement Xml(string path)
        {
            using var stream = App.GetManifestResourceStream("Resources/" + path) ?? throw new FileNotFoundException("res/" + path);
            return XDocument.Load(stream).Root;
        }

        internal static View Inflate(int layout)
        {
            return Build(Xml("layout/" + Name("Layout", layout) + ".xml"));
        }

        static View Build(XElement element)
        {
            // Any tag outside this list becomes a plain View or ViewGroup, whereas Android's
            // inflater throws for an unknown class. Attributes other than id and text are ignored.
            View view = element.Name.LocalName switch
            {
                "TextView" => new TextView(),
                "EditText" => new EditText(),
                "Button" => new Button(),
                "ImageView" => new ImageView(),
                "Spinner" => new Spinner(),
                "ListView" => new ListView(),
                _ => element.HasElements ? new ViewGroup() : new View()
            };
            if (element.Attribute(android + "id") is XAttribute id)
            {
                view.Id = Id(id.Value);
            }
            if (view is TextView text)
            {
                text.Text = (string)element.Attribute(android + "text") ?? "";
            }
            if (view is ViewGroup group && view is not AdapterView)
            {
                foreach (var child in element.Elements())
                {
                    group.AddView(Build(child));
                }
            }
            return view;
        }

        // A <menu> file from res/menu, or a layout file that holds one.
        internal static IEnumerable<PopupMenu.MenuItem> Menu(int menu)
        {
            var path = Name("Menu", menu) is string name ? "menu/" + name : "layout/" + Name("Layout", menu);
            return Xml(path + ".xml").Elements("item").Select(item => new PopupMenu.MenuItem
            {
                ItemId = Id((string)item.Attribute(android + "id")),
                Title = (string)item.Attribute(android + "title")
            });
        }

        internal static string[] StringArray(int array)
        {
            var name = Name("Array", array);
            return Xml("values/strings.xml").Elements("string-array").First(e => (string)e.Attribute("name") == name).Elements("item").Select(item => item.Value).ToArray();
        }

        internal static string Label(Type activity)
        {
            return activity.GetCustomAttribute<Android.App.ActivityAttribute>()?.Label ?? activity.Name;
        }
    }
}
