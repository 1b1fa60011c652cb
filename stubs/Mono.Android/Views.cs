// Stand-in for Android (Android.Views, Android.Graphics, Android.Runtime): views, layout inflation, colours.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags { Left = 3, Right = 5 }

    public enum LayoutDirection { Ltr = 0, Rtl = 1 }

    public class View
    {
        internal readonly List<View> Children = new List<View>();
        internal object Background;   // a Color, or a resource id

        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public LayoutDirection LayoutDirection { get; set; }

        public event EventHandler Click;

        public void SetBackgroundColor(Graphics.Color color) => Background = color;

        public void SetBackgroundResource(int resid) => Background = resid;

        public T FindViewById<T>(int id) where T : View =>
            Id == id ? (T)this : Children.Select(child => child.FindViewById<T>(id)).FirstOrDefault(view => view != null);

        // A disabled view takes no click.
        public void PerformClick()
        {
            if (Enabled)
                Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ViewGroup : View
    {
    }

    public class LayoutInflater
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> views = typeof(View).Assembly.GetTypes()
            .Where(t => typeof(View).IsAssignableFrom(t)).ToDictionary(t => t.Name);
        private readonly Resources resources;

        internal LayoutInflater(Resources resources)
        {
            this.resources = resources;
        }

        // Builds the views of Resources/layout/NAME.xml with their ids, texts and visibility.
        public View Inflate(int resource, ViewGroup root) =>
            Build(XDocument.Load(resources.File(Path.Combine("Resources/layout", resources.Name(resource) + ".xml"))).Root);

        private View Build(XElement element)
        {
            string tag = element.Name.LocalName;
            tag = tag.Substring(tag.LastIndexOf('.') + 1);
            // A tag with no stub class of that name becomes a plain View, whereas Android's
            // inflater throws when it cannot find the class.
            var view = (View)Activator.CreateInstance(views.GetValueOrDefault(tag, typeof(View)));
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = resources.Id("id", id.Substring(id.IndexOf('/') + 1));
            var text = (string)element.Attribute(android + "text");
            if (text != null && view is TextView textView)
                textView.Text = resources.Text(text);
            var visibility = (string)element.Attribute(android + "visibility");
            if (visibility != null)
                view.Visibility = Enum.Parse<ViewStates>(visibility, true);
            foreach (var child in element.Elements())
                view.Children.Add(Build(child));
            return view;
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        private readonly string name;

        private Color(string name)
        {
            this.name = name;
        }

        public static Color WhiteSmoke => new Color("WhiteSmoke");
        public static Color LightBlue => new Color("LightBlue");
        public static Color LightGreen => new Color("LightGreen");
        public static Color LightPink => new Color("LightPink");

        public override string ToString() => name;
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }
}
