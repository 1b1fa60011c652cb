// Stand-in for the Android Support Library's AppCompat (Android.Support.V7.App) and for the
// Google Play Services Ads binding (Android.Gms.Ads): no ad service here, so ads do nothing.
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity
    {
    }
}

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Context context, string applicationCode) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : View
    {
        public void LoadAd(AdRequest request) { }
    }
}
