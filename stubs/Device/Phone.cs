// Stand-in for the Android device: the host's part that starts the app's launcher activity, passes
// the user's taps, picks, back key and passing time to it, and prints the top activity's screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Device
{
    public class Phone
    {
        private readonly Assembly app;
        private readonly ActivityThread host;

        // dataDir is the app's data folder; .NET finds it as MyDocuments, as Xamarin maps it on Android.
        public Phone(Assembly app, string dataDir)
        {
            Directory.CreateDirectory(dataDir);
            Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Path.GetFullPath(dataDir));
            this.app = app;
            host = new ActivityThread(app);
        }

        public bool Closed => host.Top == null;

        public Activity Top => host.Top;

        public string Launch()
        {
            var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            host.Start(new Intent(host.ApplicationContext, launcher));
            host.Run(0);
            return Screen();
        }

        // tap ID, pick ID N, back, wait S
        public string Do(string command)
        {
            var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "tap" when words.Length == 2 && Find(words[1]) is View view:
                    view.PerformClick();
                    break;
                // A Spinner's item is set directly with SetSelection, without opening its
                // drop-down as a real phone would.
                case "pick" when words.Length == 3 && Find(words[1]) is AdapterView list && int.TryParse(words[2], out int n)
                        && n >= 0 && n < list.Adapter.Count:
                    if (list is Spinner)
                        list.SetSelection(n);
                    else
                        list.PerformItemClick(n);
                    break;
                case "back":
                    host.Top.OnBackPressed();
                    break;
                case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double s):
                    // The phone's clock moves only here, and only by the given seconds, so a wait
                    // of 3600 returns at once; on a real phone time passes by itself.
                    host.Run((long)(s * 1000));
                    return Screen();
                default:
                    return "? " + command + ": not a command, or no such view on the screen\n";
            }
            host.Run(0);
            return Screen();
        }

        private View Find(string id) => Shown(host.Top.Content).FirstOrDefault(view => host.Resources.Name(view.Id) == id);

        private static IEnumerable<View> Shown(View view) =>
            view == null || view.Visibility != ViewStates.Visible
                ? Enumerable.Empty<View>()
                : new[] { view }.Concat(view.Children.SelectMany(Shown));

        public string Screen()
        {
            if (Closed)
                return "the app closed\n";
            var screen = new StringBuilder("[" + host.Top.GetType().Name + "]\n");
            foreach (var view in Shown(host.Top.Content).Where(view => view.Id != 0))
            {
                string line = Describe(view);
                if (line != "")
                    screen.Append(host.Resources.Name(view.Id)).Append(':').Append(line).Append('\n');
            }
            if (host.Toast != null)
                screen.Append("toast: ").Append(host.Toast).Append('\n');
            host.Toast = null;
            return screen.ToString();
        }

        private string Describe(View view)
        {
            var line = new StringBuilder();
            switch (view)
            {
                case TextView text:
                    line.Append(" \"").Append(text.Text).Append('"');
                    if (text.Gravity == GravityFlags.Right)
                        line.Append(" right");
                    break;
                case ImageView image when image.Image != 0:
                    line.Append(" image=").Append(host.Resources.Name(image.Image));
                    break;
                case ProgressBar bar:
                    line.Append(' ').Append(bar.Progress).Append('/').Append(bar.Max);
                    break;
                case Spinner spinner when spinner.Adapter != null:
                    line.Append(' ').Append(spinner.GetItemAtPosition(spinner.Selected));
                    break;
                case ListView list when list.Adapter != null:
                    for (int i = 0; i < list.Adapter.Count; i++)
                        line.Append(" [").Append(Describe(list.Adapter.GetView(i, null, list)).Trim()).Append(']');
                    break;
            }
            if (view.Background is Android.Graphics.Color color)
                line.Append(" bg=").Append(color);
            else if (view.Background is int resource && resource != 0)
                line.Append(" bg=").Append(host.Resources.Name(resource));
            if (!view.Enabled)
                line.Append(" disabled");
            return line.ToString();
        }
    }
}
