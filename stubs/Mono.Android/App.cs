// Stand-in for Android (Android.App): activities and the host that starts, resumes and finishes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        internal View Content;

        public Intent Intent { get; set; }

        public LayoutInflater LayoutInflater => new LayoutInflater(Resources);

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        /// <summary>
        /// Only OnCreate, OnResume and OnDestroy are ever called in this stub; unlike Android,
        /// there is no OnStart, OnPause or OnStop.
        /// </summary>
        protected internal virtual void OnResume() { }

        protected internal virtual void OnDestroy() { }

        public virtual void OnBackPressed() => Finish();

        public void SetContentView(int layoutResID) => Content = LayoutInflater.Inflate(layoutResID, null);

        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        public void StartActivity(Intent intent) => Host.Start(intent);

        public void Finish() => Host.Looper.Post(() =>
        {
            if (Host.Stack.Remove(this))
                OnDestroy();
        }, 0);

        public void FinishAffinity() => Host.Looper.Post(() =>
        {
            Host.Stack.ForEach(activity => activity.OnDestroy());
            Host.Stack.Clear();
        }, 0);

        public void RunOnUiThread(Action action) => Host.Looper.Post(action, 0);
    }

    // The host's side: the activity stack on the main looper, as Android's ActivityThread keeps it.
    internal sealed class ActivityThread
    {
        internal readonly Looper Looper = new Looper();
        internal readonly List<Activity> Stack = new List<Activity>();
        internal readonly Resources Resources;
        internal readonly string PackageName;
        internal readonly Context ApplicationContext;
        internal string Toast;
        private Activity resumed;

        internal ActivityThread(Assembly app)
        {
            Looper.Main = Looper;
            Resources = new Resources(app);
            PackageName = (string)XDocument.Load(Resources.File("Properties/AndroidManifest.xml")).Root.Attribute("package");
            ApplicationContext = new Context { Host = this };
        }

        internal Activity Top => Stack.LastOrDefault();

        internal void Start(Intent intent) => Looper.Post(() =>
        {
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Host = this;
            activity.Intent = intent;
            Stack.Add(activity);
            activity.OnCreate(null);
            resumed = activity;
            activity.OnResume();
        }, 0);

        // Runs what falls due in the next ms milliseconds of the phone's clock; an activity that
        // comes back to the top is resumed once the tasks of its moment are done.
        internal void Run(long ms)
        {
            long until = Looper.Now + ms;
            while (true)
            {
                if (Looper.RunNext(Looper.Now))
                    continue;
                if (Top != null && Top != resumed)
                {
                    resumed = Top;
                    resumed.OnResume();
                    continue;
                }
                if (!Looper.RunNext(until))
                    break;
            }
            Looper.Now = until;
        }
    }
}
