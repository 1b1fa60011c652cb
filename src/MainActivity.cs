/*
 * Shows the start screen, with a spinner for choosing a state and a row of buttons. Most buttons
 * launch the playing activity with their own playtype number in the extras and then finish this
 * activity. The chosen state is saved through DbHelper whenever the spinner selection changes, and
 * it is restored from there when the screen is created.
 */
using System;

using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;


namespace politik2019
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true)]
    public class MainActivity : AppCompatActivity
    {
        /// <summary>
        /// Created in OnCreate before the spinner handler can run; it supplies the stored state and
        /// the getnumfav count.
        /// </summary>
        private DbHelper db;

       
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Shared by all the click lambdas through closure capture; each lambda sets it just
            // before putting it in the bundle, so no earlier click carries into a later launch.
            int playtype = 0;

            db = new DbHelper(this);
            SetContentView(Resource.Layout.activity_main);

            var spinner = FindViewById<Spinner>(Resource.Id.spinner1);
            // The handler is attached before the adapter and SetSelection below, so any selection
            // event they raise also runs updatestadt.
            spinner.ItemSelected += spinner_ItemSelected;
            var adapter = ArrayAdapter.CreateFromResource(this, Resource.Array.list_of_state, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;
            int std = db.getstadt();
            // The stored number is 1-based and spinner positions are 0-based, so a stored 7
            // selects position 6; this lines up only if list_of_state is in the same order as
            // getnumstadt.
            spinner.SetSelection(std - 1);

            var button1 = FindViewById<Button>(Resource.Id.button1);
            var button2 = FindViewById<Button>(Resource.Id.button2);
            var button3 = FindViewById<Button>(Resource.Id.button3);
            var button4 = FindViewById<Button>(Resource.Id.button4);
            var button7 = FindViewById<Button>(Resource.Id.button7);
            var button8 = FindViewById<Button>(Resource.Id.button8);


            button1.Click += (e, s) =>
            {
                
               playtype = 0;
               

                var intent = new Android.Content.Intent(this, typeof(playing));
                var bundle = new Android.OS.Bundle();
                // Each button stores its number under the key playtype; the values 0, 33, 300, 100
                // and 1000 are the only difference between these handlers.
                bundle.PutInt("playtype",playtype);
               
                intent.PutExtras(bundle);


                StartActivity(intent);
                // Finishing here removes this screen from the back stack once the new activity has
                // been started.
                Finish();
            };

            button2.Click += (e, s) =>
            {
                playtype = 33;
                
                var intent = new Android.Content.Intent(this, typeof(playing));
                var bundle = new Android.OS.Bundle();
                bundle.PutInt("playtype", playtype);
                
                intent.PutExtras(bundle);


                StartActivity(intent);
                Finish();
            };

            button3.Click += (e, s) =>
            {
                playtype = 300;
               
                var intent = new Android.Content.Intent(this, typeof(playing));
                var bundle = new Android.OS.Bundle();
                bundle.PutInt("playtype", playtype);
                intent.PutExtras(bundle);


                StartActivity(intent);
                Finish();
            };

            button4.Click += (e, s) =>
            {
                // With no row whose int1 is 1, a toast shows the dialog_fav text and the click
                // ends without starting anything.
                int favnum = db.getnumfav();
                if (favnum == 0)
                {
                    string strInfo = GetString(Resource.String.dialog_fav);
                    Toast.MakeText(this, strInfo, ToastLength.Long).Show();
                    return;
                }

                playtype = 100;
                
                var intent = new Android.Content.Intent(this, typeof(playing));
                var bundle = new Android.OS.Bundle();
                bundle.PutInt("playtype", playtype);
                intent.PutExtras(bundle);

                StartActivity(intent);
                Finish();
            };


            button7.Click += (e, s) =>
            {

                playtype = 1000;


                var intent = new Android.Content.Intent(this, typeof(playing));
                var bundle = new Android.OS.Bundle();
                bundle.PutInt("playtype", playtype);
                intent.PutExtras(bundle);


                StartActivity(intent);
                Finish();
            };

            button8.Click += (e, s) =>
            {
             

                closeApplication();

                
            };



        }

        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var spinner = (Spinner)sender;
            // The concatenation converts the returned Java object into its string form for
            // getnumstadt.
            string stadtstring = spinner.GetItemAtPosition(e.Position) + "";
            int stadt = db.getnumstadt(stadtstring);
            // Saves the number at once, so a name that getnumstadt does not match stores 0.
            db.updatestadt(stadt);
        }

        public void closeApplication()

        {

            // FinishAffinity finishes this activity and the ones below it in the task that share
            // its affinity.
            FinishAffinity();

        }


       


    }
}
