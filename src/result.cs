/*
 * Shows the counts handed in through the intent's extras and offers four ways on. Three buttons
 * restart the playing activity with a play type code of 11, 1, or one chosen from the previous
 * play type, and each passes back the two string lists this activity received. The fourth button
 * returns to MainActivity. Every button finishes this activity after starting the next one.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;


namespace politik2019
{
    [Activity(Label = "@string/result")]
    public class result : Activity
    {
        private IList<string> test;
        private IList<string> errorquestion;


        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.result);

            var extras = Intent.Extras;
            // GetInt gives 0 for a missing key, so an absent playtypelast makes the again button
            // use 2.
            int playtypelast = extras.GetInt("playtypelast");
            test = extras.GetStringArrayList("test");
            errorquestion = extras.GetStringArrayList("errorquestion");

            FindViewById<TextView>(Resource.Id.txtcorrect).Text = "" + extras.GetInt("correctanswer");
            FindViewById<TextView>(Resource.Id.txtwrong).Text = "" + extras.GetInt("falseanswer");
            FindViewById<TextView>(Resource.Id.txttotal).Text = "" + extras.GetInt("total");

            FindViewById<Button>(Resource.Id.btnreview).Click += (e, s) =>
            {
                startplaying(11);
            };

            FindViewById<Button>(Resource.Id.btnerror).Click += (e, s) =>
            {
                startplaying(1);
            };

            FindViewById<Button>(Resource.Id.btnagain).Click += (e, s) =>
            {
                // Examples: a playtypelast of 33 or 34 gives 34, while 1, 11 or 0 gives 2.
                startplaying(playtypelast == 33 || playtypelast == 34 ? 34 : 2);
            };

            FindViewById<Button>(Resource.Id.btnmain).Click += (e, s) =>
            {
                StartActivity(new Intent(this, typeof(MainActivity)));
                Finish();
            };
        }

        private void startplaying(int playtype)
        {
            var intent = new Intent(this, typeof(playing));
            var bundle = new Bundle();
            bundle.PutInt("playtype", playtype);
            bundle.PutStringArrayList("test", test);
            bundle.PutStringArrayList("errorquestion", errorquestion);
            intent.PutExtras(bundle);

            StartActivity(intent);
            Finish();
        }
    }
}
