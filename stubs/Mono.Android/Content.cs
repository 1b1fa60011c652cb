// Stand-in for Android (Android.Content, Android.Content.Res): contexts, intents and the app's resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public class Context
    {
        internal ActivityThread Host;

        public Res.Resources Resources => Host.Resources;

        public string PackageName => Host.PackageName;

        public Context ApplicationContext => Host.ApplicationContext;

        public string GetString(int resId) => Resources.GetString(resId);
    }

    public class Intent
    {
        internal readonly Type Component;

        /// <summary>
        /// The context is ignored here; Android reads the package from it for the target component.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>
        /// Returns the intent's own bundle, so changes to it show in the intent; Android hands back
        /// a copy.
        /// </summary>
        public Bundle Extras { get; private set; }

        public Intent PutExtras(Bundle extras)
        {
            Extras ??= new Bundle();
            Extras.PutAll(extras);
            return this;
        }
    }
}

namespace Android.Content.Res
{
    // The app's resources: ids from the Resource class that [assembly: ResourceDesigner] names,
    // files from the Resources folder beside the app's assembly.
    public class Resources
    {
        private readonly string dir;
        private readonly Dictionary<(string, string), int> ids = new Dictionary<(string, string), int>();
        private readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private readonly Dictionary<string, XElement> values = new Dictionary<string, XElement>();

        internal Resources(Assembly app)
        {
            var designer = app.GetCustomAttribute<ResourceDesignerAttribute>();
            foreach (var type in app.GetType(designer.FullName).GetNestedTypes())
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    int id = (int)field.GetValue(null);
                    ids[(type.Name.ToLowerInvariant(), field.Name)] = id;
                    names[id] = field.Name;
                }
            dir = Path.GetDirectoryName(app.Location);
            foreach (var file in Directory.GetFiles(File("Resources/values"), "*.xml"))
                foreach (var element in XDocument.Load(file).Root.Elements())
                    values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = element;
        }

        internal string File(string path) => Path.Combine(dir, path);

        internal string Name(int id) => names.TryGetValue(id, out var name) ? name : null;

        internal int Id(string type, string name) => ids.TryGetValue((type, name), out int id) ? id : 0;

        internal string GetString(int id) => values["string/" + names[id]].Value;

        internal string[] GetStringArray(int id) =>
            values["string-array/" + names[id]].Elements("item").Select(item => item.Value).ToArray();

        // "@string/name" or a literal text
        internal string Text(string text) =>
            text.StartsWith("@string/") ? values["string/" + text.Substring(8)].Value : text;

        public Stream OpenRawResource(int id) =>
            System.IO.File.OpenRead(Directory.GetFiles(File("Resources/raw"), names[id] + ".*").Single());

        /// <summary>
        /// defPackage is ignored in this stub, unlike Android, which looks the name up in that
        /// package.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => Id(defType, name);
    }
}
