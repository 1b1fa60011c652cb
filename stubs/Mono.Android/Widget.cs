// Stand-in for Android (Android.Widget): the widgets, adapters and toasts the app uses.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; } = "";
        public GravityFlags Gravity { get; set; } = GravityFlags.Left;
    }

    public class Button : TextView
    {
    }

    public class ImageView : View
    {
        internal int Image;

        public void SetImageResource(int resId) => Image = resId;
    }

    public class ProgressBar : View
    {
        public int Max { get; set; } = 100;
        public int Progress { get; set; }
    }

    public class LinearLayout : ViewGroup
    {
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }

        public abstract object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        // The phone draws the list from the adapter every time, so nothing is held to refresh.
        public void NotifyDataSetChanged() { }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public sealed override object GetItem(int position) => this[position];
    }

    public class ArrayAdapter : BaseAdapter
    {
        private readonly string[] items;

        private ArrayAdapter(string[] items)
        {
            this.items = items;
        }

        /// <summary>
        /// textViewResId is ignored; each item becomes a plain TextView in GetView instead of the
        /// layout Android inflates.
        /// </summary>
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context.Resources.GetStringArray(textArrayResId));

        /// <summary>
        /// Ignored in this stub; Android inflates this layout for the drop-down items.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }

        public override int Count => items.Length;

        public override object GetItem(int position) => items[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView { Text = items[position] };
    }

    public abstract class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            internal ItemSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public virtual BaseAdapter Adapter { get; set; }

        public abstract void SetSelection(int position);

        internal void PerformItemClick(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(position));
    }

    public class ListView : AdapterView
    {
        // Scrolls the list: the phone shows every item, so nothing moves.
        public override void SetSelection(int position) { }
    }

    public class Spinner : AdapterView
    {
        private readonly OS.Looper looper = OS.Looper.Main;
        private int notified = -1;
        internal int Selected;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public override BaseAdapter Adapter
        {
            get => base.Adapter;
            set
            {
                base.Adapter = value;
                SetSelection(0);
            }
        }

        public object GetItemAtPosition(int position) => Adapter.GetItem(position);

        // As on Android, the listener hears of a new choice after the current task, once.
        public override void SetSelection(int position)
        {
            Selected = position;
            looper.Post(() =>
            {
                if (Selected != notified)
                {
                    notified = Selected;
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(Selected));
                }
            }, 0);
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast
    {
        private readonly Context context;
        private readonly string text;

        private Toast(Context context, string text)
        {
            this.context = context;
            this.text = text;
        }

        /// <summary>
        /// duration is ignored, and Show only stores the text on the host, replacing any earlier
        /// toast, where Android queues toasts and shows each for its length.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text);

        public void Show() => context.Host.Toast = text;
    }
}
