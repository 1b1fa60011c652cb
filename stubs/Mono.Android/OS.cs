// Stand-in for Android (Android.OS): bundles, the main looper on the phone's clock, handlers and countdown timers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public class Bundle
    {
        private readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public void PutInt(string key, int value) => map[key] = value;

        public int GetInt(string key) => GetInt(key, 0);

        public int GetInt(string key, int defaultValue) => map.TryGetValue(key, out var value) ? (int)value : defaultValue;

        // A list is copied in, as Android parcels it on its way to another activity.
        public void PutStringArrayList(string key, IList<string> value) => map[key] = value == null ? null : new List<string>(value);

        public IList<string> GetStringArrayList(string key) => map.TryGetValue(key, out var value) ? (IList<string>)value : null;

        internal void PutAll(Bundle bundle)
        {
            foreach (var entry in bundle.map)
                map[entry.Key] = entry.Value;
        }
    }

    // One queue of tasks, ordered by due time and then by posting; the clock moves only when the phone moves it.
    internal sealed class Looper
    {
        internal static Looper Main;
        private readonly List<(long When, long Seq, Action Run)> queue = new List<(long, long, Action)>();
        private long now, seq;

        internal long Now
        {
            get { lock (queue) return now; }
            set { lock (queue) now = value; }
        }

        // Safe from any thread: timer callbacks post here.
        internal void Post(Action run, long delayMillis)
        {
            lock (queue)
                queue.Add((now + delayMillis, seq++, run));
        }

        // Runs the first task due by `until`, the clock set to its time; false when none is due.
        internal bool RunNext(long until)
        {
            (long When, long Seq, Action Run) next;
            lock (queue)
            {
                if (queue.Count == 0)
                    return false;
                next = queue.MinBy(task => (task.When, task.Seq));
                if (next.When > until)
                    return false;
                queue.Remove(next);
                now = Math.Max(now, next.When);
            }
            next.Run();
            return true;
        }
    }

    public class Handler
    {
        private readonly Looper looper = Looper.Main;

        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Post(action, delayMillis);
            return true;
        }
    }

    public abstract class CountDownTimer
    {
        private readonly Looper looper = Looper.Main;
        private readonly long millisInFuture, countDownInterval;
        private long stopTime;
        private int run;

        protected CountDownTimer(long millisInFuture, long countDownInterval)
        {
            this.millisInFuture = millisInFuture;
            this.countDownInterval = countDownInterval;
        }

        public abstract void OnTick(long millisUntilFinished);

        public abstract void OnFinish();

        public CountDownTimer Start()
        {
            stopTime = looper.Now + millisInFuture;
            int current = ++run;
            looper.Post(() => Step(current), 0);
            return this;
        }

        public void Cancel() => run++;

        // As Android's: a tick at the start and each interval while a whole interval is left, then the finish.
        private void Step(int current)
        {
            if (current != run)
                return;
            long left = stopTime - looper.Now;
            if (left <= 0)
            {
                OnFinish();
            }
            else if (left < countDownInterval)
            {
                looper.Post(() => Step(current), left);
            }
            else
            {
                OnTick(left);
                looper.Post(() => Step(current), countDownInterval);
            }
        }
    }
}
