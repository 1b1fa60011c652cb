// Stand-in for Android (Android.Resource): the framework's own resource ids that the app names.
namespace Android
{
    public partial class Resource
    {
        public partial class Integer
        {
        }

        public partial class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}
