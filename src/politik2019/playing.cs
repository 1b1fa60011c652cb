/*
 * Runs a multiple-choice question session in one of several modes, chosen by the integer
 * "playtype" extra. Modes 0, 1, 2, 33 and 34 are timed: a CountDown fills the progress bar and a
 * System.Timers.Timer runs a mm : ss clock. Mode 11 replays stored selected answers. Modes 100,
 * 300 and 1000 load from DbHelper and return to MainActivity, and any other value is practice.
 * OnCreate loads questionPlay for the mode, binds it to the HomeScreenAdapter list and wires the
 * buttons. Buttonclick records answers in the Question objects and the static counters, and
 * qnext/qback move the static index and call the matching Show method. Finishing, by button or by
 * either timer, packs the counters and the test/errorquestion lists into a bundle for the result
 * activity.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Timers;
using Android.Gms.Ads;
using Android.Support.V7.App;
using Timer = System.Timers.Timer;

namespace politik2019
{

	/// <summary>
	/// Registers the activity in the generated manifest; callers start it with a "playtype" int
	/// extra and, depending on the mode, "test" and "errorquestion" string lists.
	/// </summary>
	[Activity(Label = "playing")]

	public class playing : Activity
	{
		/// <summary>
		/// CountDownTimer that drives the owning activity's progress bar one step per tick and ends
		/// the session when the total time runs out; with a 1000 ms interval and a 5-minute total
		/// it ticks about 300 times, matching progressBar.Max of 300.
		/// </summary>
		public class CountDown : CountDownTimer
		{
			#region Constructor

			/// <summary>
			/// Leaves the owner field unset; the activity itself only builds countdowns through the
			/// overload that takes the owner.
			/// </summary>
			public CountDown(long millisInFuture, long countDownInterval)
				: base(millisInFuture, countDownInterval)
			{
			}

			/// <summary>
			/// Owner whose progressValue, progressBar and showresult the callbacks use.
			/// </summary>
			playing playing;
			/// <summary>
			/// Both times are in milliseconds, passed straight to CountDownTimer.
			/// </summary>
			public CountDown(playing playing, long totalTime, long intervel) : base(totalTime, intervel)
			{
				this.playing = playing;
			}


			#endregion

			#region implemented abstract members of CountDownTimer

			/// <summary>
			/// Cancels before handing over, so no further ticks arrive while showresult either
			/// clicks the finish button (exam modes) or starts the result activity.
			/// </summary>
			public override void OnFinish()
			{
				this.Cancel();

				playing.showresult();
			}

			public override void OnTick(long millisUntilFinished)
			{

				// progressValue starts at 0 for each activity instance and is only changed here,
				// so after 150 ticks a 300-max bar is half full.
				playing.progressValue = playing.progressValue + 1;

				playing.progressBar.Progress = playing.progressValue;

			}

			#endregion
		}
		/// <summary>
		/// Localized strings read in OnCreate; strmain replaces the finish button's text in modes
		/// 100, 300 and 1000.
		/// </summary>
		private String strresult;
		private String strmain;
		/// <summary>
		/// 1-based position in mode 300; the question shown is questionPlay[count300 - 1], and
		/// qnext/qback keep it within 1..300.
		/// </summary>
		private int count300 = 1;

		/// <summary>
		/// Adapter created in OnCreate over questionPlay; Buttonclick reattaches it and calls
		/// NotifyDataSetChanged so row colours follow each Question's sortnum.
		/// </summary>
		private HomeScreenAdapter adp;
		private int minutes;
		private int second;
		/// <summary>
		/// Minutes part of the countdown clock; Timer_Elapsed borrows from it when count drops
		/// below 0.
		/// </summary>
		private int countminutes;
		/// <summary>
		/// Public so the nested CountDown can advance it.
		/// </summary>
		public Int32 progressValue;

		public int zzzz;

		
		/// <summary>
		/// Static, so the field is shared by all instances of the activity; it is assigned only in
		/// the timed modes and cancelled on back, destroy, finish and showresult.
		/// </summary>
		private static CountDown mCountDown;
		/// <summary>
		/// Defaults that each timed mode overwrites before building the countdown.
		/// </summary>
		private long INTERVAL = 1000, TIMEOUT = 30 * 1000;


		private int clickfreez;
		/// <summary>
		/// Question numbers as strings; on entry they select the questions for modes 2, 34, 11 and
		/// practice, each display adds the shown qnum, and the list is passed on to the result
		/// activity.
		/// </summary>
		private IList<string> test;
		/// <summary>
		/// Bookmark flag of the shown question as stored by db.getint1; 1 selects the presentb
		/// icon.
		/// </summary>
		private int imageint1;
		/// <summary>
		/// Question numbers answered wrongly; on entry mode 1 loads its questions from it, and it
		/// is passed on to the result activity.
		/// </summary>
		private IList<string> errorquestion;
		private List<Question> questionPlay = new List<Question>();
		/// <summary>
		/// Number of the question on screen, set by every Show method and used by the bookmark
		/// toggle, db.updateanswered and errorquestion.
		/// </summary>
		private int qnum;
		private int qtype;
		private DbHelper db;
		private ListView listView;
		/// <summary>
		/// img shows the question's picture; img2 is the bookmark toggle.
		/// </summary>
		private ImageView img;
		private ImageView img2;
		private ImageView img3;
		private ImageView img4;
		private List<Android.Resource.Integer> intlist1 = new List<Android.Resource.Integer>();
		/// <summary>
		/// Position in questionPlay of the shown question; static, so it survives between
		/// instances, and OnResume sets it back to 0.
		/// </summary>
		private static int index = 0;
		/// <summary>
		/// Gains 10 for each correct answer and is sent as "SCORE"; unlike the answer counters it
		/// is not reset in OnCreate or OnResume.
		/// </summary>
		private static int score = 0;
		private static int thisQuestion = 0;
		/// <summary>
		/// These static counters are zeroed in both OnCreate and OnResume and are shown in
		/// txtright/txtfalse.
		/// </summary>
		private static int totalQuestion = 0;
		private static int correctAnswer = 0;
		private static int falseanswer = 0;

		/// <summary>
		/// Seconds part of the countdown clock; timed modes start it at 0 with whole minutes in
		/// countminutes.
		/// </summary>
		private static int count = 59;

		public ProgressBar progressBar;
		private TextView txtright, txtfalse, txttotal, txtScore, txtQuestion, txtnumquestion, txtnumtrue, txtcuur, txtlanguage, txtnumber, txtquestiontype, txtresult;
		private Button btnA, btnB, btnC, btnD, btnnext, btnback, btnresult;
		private Timer tsleep, timerexam;
		/// <summary>
		/// Answer rows forced left-to-right in OnCreate so their order does not flip under a
		/// right-to-left locale.
		/// </summary>
		LinearLayout l2, l4, l3, l5;
		/// <summary>
		/// stadt comes from db.getstadt and selects the question set for modes 33 and 1000.
		/// </summary>
		int btnclicked,  stadt;
		string correctanswerstr;
		/// <summary>
		/// Correct answer (1-4) of the shown question, set by the Show methods and read by
		/// Buttonclick to colour the right button.
		/// </summary>
		int correctanswernum;
		/// <summary>
		/// Mode code from the "playtype" extra; it decides loading, timing, scoring and which Show
		/// method runs.
		/// </summary>
		private int playtype;
		/// <summary>
		/// Makes OnResume run its setup only once per activity instance.
		/// </summary>
		private bool resumed;

		AdView adView1;

		/// <summary>
		/// base.OnBackPressed finishes this activity, then MainActivity is started; both timers are
		/// stopped only in the timed modes, the only ones that create them.
		/// </summary>
		public override void OnBackPressed()
		{
			base.OnBackPressed();
			Intent intent = new Intent(this, typeof(MainActivity));
			StartActivity(intent);
			if (playtype == 1 || playtype == 2 || playtype == 0 || playtype == 33 || playtype == 34)
			{
				mCountDown.Cancel();
				timerexam.Stop();
			}
		}
		/// <summary>
		/// Null-conditional calls cover modes that create neither timer; because mCountDown is
		/// static it can still hold a countdown from an earlier instance.
		/// </summary>
		protected override void OnDestroy()
		{
			mCountDown?.Cancel();
			timerexam?.Stop();
			base.OnDestroy();
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			var appId = "ca-app-pub-0000000000000000~0000000000";
			// Initializes the Mobile Ads SDK before any ad request is made.
			MobileAds.Initialize(ApplicationContext, appId);

			adView1 = FindViewById<AdView>(Resource.Id.ad_view);
			var adRequest1 = new AdRequest.Builder().Build();
			// FindViewById returns null when the current content has no such view, and then no ad
			// is requested here; OnResume repeats the lookup.
			if (adView1 != null)
			{
				adView1.LoadAd(adRequest1);
			}





			strresult = GetString(Resource.String.result);
			strmain = GetString(Resource.String.main);
			// Untimed modes keep 59 : 59 here; timed branches below reset count and countminutes.
			count = 59;
			countminutes = 59;
			test = new List<string>();
			falseanswer = 0;
			correctAnswer = 0;
			totalQuestion = 0;
			errorquestion = new List<string>();
			// Without extras playtype keeps its default of 0, which selects the 5-minute quiz
			// branch.
			var extras = Intent.Extras;
			if (extras != null)
			{
				test = extras.GetStringArrayList("test");
				errorquestion = extras.GetStringArrayList("errorquestion");
				playtype = extras.GetInt("playtype");
			}
			// The layout must be set before the FindViewById calls that follow, or they return
			// null.
			SetContentView(Resource.Layout.playing);
			db = new DbHelper(this);
			txtresult = FindViewById<TextView>(Resource.Id.txtresult);
			txtScore = FindViewById<TextView>(Resource.Id.txtscore);
			txtQuestion = FindViewById<TextView>(Resource.Id.txttest);
			img = FindViewById<ImageView>(Resource.Id.imgimg);
			img2 = FindViewById<ImageView>(Resource.Id.imgimg2);
			txtcuur = FindViewById<TextView>(Resource.Id.txtcuur);
			txtlanguage = FindViewById<TextView>(Resource.Id.txtlanguage);
			txtnumquestion = FindViewById<TextView>(Resource.Id.txtnumberquestion);
			l4 = FindViewById<LinearLayout>(Resource.Id.linear4);

			l3 = FindViewById<LinearLayout>(Resource.Id.linear3);
			l5 = FindViewById<LinearLayout>(Resource.Id.linear5);
			txtright = FindViewById<TextView>(Resource.Id.txtright);
			txtfalse = FindViewById<TextView>(Resource.Id.txtfalse);
			l4.LayoutDirection = LayoutDirection.Ltr;
			l3.LayoutDirection = LayoutDirection.Ltr;

			l5.LayoutDirection = LayoutDirection.Ltr;

			// Read once here and passed to GetQuestiontest and GetQuestionstadt below.
			stadt = db.getstadt();
			// Toggles the stored bookmark flag of the shown question, then rereads it so the icon
			// mirrors what the database holds rather than the local value.
			img2.Click += delegate
			{
				if (imageint1 == 1)
				{
					db.updateint1(qnum, 0);


				}
				else
				{
					db.updateint1(qnum, 1);
				}
				imageint1 = db.getint1(qnum);
				if (imageint1 == 1)
				{
					img2.SetImageResource(Resource.Mipmap.presentb);
				}
				else
				{
					img2.SetImageResource(Resource.Mipmap.present);
				}

			};

			// Buttons
			progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
			btnresult = FindViewById<Button>(Resource.Id.btnendt);
			btnback = FindViewById<Button>(Resource.Id.btnback);
			btnnext = FindViewById<Button>(Resource.Id.btnnext);



			btnA = FindViewById<Button>(Resource.Id.btnAns1);
			btnB = FindViewById<Button>(Resource.Id.btnAns2);
			btnC = FindViewById<Button>(Resource.Id.btnAns3);
			btnD = FindViewById<Button>(Resource.Id.btnAns4);

			// Mode 0, 5-minute quiz: 300 one-second ticks fill a 300-max bar. With count 0 and
			// countminutes 5, the first Timer_Elapsed sets count to -1, wraps it to 59 and drops
			// minutes to 4, showing 04 : 59.
			if (playtype == 0)
			{
				progressBar.Max = 300;
				INTERVAL = 1 * 1000;
				TIMEOUT = 5 * 60 * 1000;
				mCountDown = new CountDown(this, TIMEOUT, INTERVAL);
				mCountDown.Start();
				count = 0;
				countminutes = 5;
				timerexam = new Timer();
				timerexam.Interval = 1000;
				timerexam.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
				timerexam.Start();
				txtresult.Visibility = ViewStates.Visible;

				txtresult.Visibility = ViewStates.Gone;
				db.updateanswered();
				questionPlay = db.GetQuestionquiz();
				totalQuestion = questionPlay.Count;
				// Every list cell starts with sortnum 0, the WhiteSmoke unanswered colour.
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;
				}
			}
			else if (playtype == 1)
			{
				progressBar.Max = 300;
				INTERVAL = 1 * 1000;
				TIMEOUT = 5 * 60 * 1000;
				mCountDown = new CountDown(this, TIMEOUT, INTERVAL);
				mCountDown.Start();
				count = 0;
				countminutes = 5;
				timerexam = new Timer();
				timerexam.Interval = 1000;
				timerexam.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
				timerexam.Start();
				txtresult.Visibility = ViewStates.Gone;

				// Mode 1 loads the questions listed in errorquestion, then clears the list so it
				// collects only this session's wrong answers.
				questionPlay = db.GetlastQuestionMode(errorquestion);
				errorquestion.Clear();
				totalQuestion = questionPlay.Count;
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;





				}
			}
			else if (playtype == 2)
			{
				progressBar.Max = 300;

				INTERVAL = 1 * 1000;
				TIMEOUT = 5 * 60 * 1000;
				mCountDown = new CountDown(this, TIMEOUT, INTERVAL);
				mCountDown.Start();
				count = 0;
				countminutes = 5;

				timerexam = new Timer();
				timerexam.Interval = 1000;
				timerexam.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
				timerexam.Start();
				txtresult.Visibility = ViewStates.Visible;
				// Modes 2 and 34 load the questions listed in test; the index set here is replaced
				// by OnResume's reset to 0.
				questionPlay = db.GetlastQuestionMode(test);

				totalQuestion = questionPlay.Count;
				index = 1;
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;





				}

			}
			else if (playtype == 33)
			{
				// Mode 33, 60-minute exam: 3600 one-second ticks fill the bar, and the clock's
				// first tick shows 59 : 59.
				progressBar.Max = 60 * 60;
				INTERVAL = 1 * 1000;
				TIMEOUT = 60 * 60 * 1000;
				mCountDown = new CountDown(this, TIMEOUT, INTERVAL);
				mCountDown.Start();
				count = 0;
				countminutes = 60;

				timerexam = new Timer();
				timerexam.Interval = 1000;
				timerexam.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
				timerexam.Start();
				txtresult.Visibility = ViewStates.Gone;
				db.updateanswered();
				questionPlay = db.GetQuestiontest(stadt);
				totalQuestion = questionPlay.Count;
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;


				}

			}

			else if (playtype == 34)
			{
				progressBar.Max = 60 * 60;

				INTERVAL = 1 * 1000;
				TIMEOUT = 60 * 60 * 1000;
				mCountDown = new CountDown(this, TIMEOUT, INTERVAL);
				mCountDown.Start();
				count = 0;
				countminutes = 60;

				timerexam = new Timer();
				timerexam.Interval = 1000;
				timerexam.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
				timerexam.Start();
				txtresult.Visibility = ViewStates.Visible;
				questionPlay = db.GetlastQuestionMode(test);

				totalQuestion = questionPlay.Count;
				index = 1;
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;





				}

			}

			else if (playtype == 11)
			{
				// Mode 11, review: shows the question at index 1 first, then classifies each
				// question by its stored selectedanswer. No choice gives sortnum 3 (blue), a match
				// gives 1 (green) and counts correct, and anything else gives 2 (pink) and counts
				// false.
				txtresult.Visibility = ViewStates.Visible;

				questionPlay = db.GetlastQuestionMode(test);

				totalQuestion = questionPlay.Count;
				index = 1;
				ShowQuestionresult(index);
				for (int i = 0; i < totalQuestion; i++)
				{
					if (questionPlay[i].selectedanswer == 0)
					{

						questionPlay[i].sortnum = 3;
					}
					else if (questionPlay[i].selectedanswer == questionPlay[i].correctAnswernum)
					{

						questionPlay[i].sortnum = 1;
						correctAnswer++;
					}
					else
					{
						questionPlay[i].sortnum = 2;
						falseanswer++;
					}




				}

			}

			//100 300 or normal draw 
			else if (playtype == 300)
			{

				// Mode 300 fetches the full record for position 1 through GetQuestionone, passing
				// the list entry's answered and sortnum, and stores it back in slot 0; an empty
				// list would fail at questionPlay[0].
				db.updateanswered();
				txtresult.Visibility = ViewStates.Gone;
				btnresult.Text = strmain;
				count300 = 1;
				questionPlay = db.GetQuestion300listview();
				totalQuestion = questionPlay.Count;
				index = 1;
				List<Question> questionstart = db.GetQuestionone(1, questionPlay[0].answered, questionPlay[count300 - 1].sortnum);

				questionPlay[0] = questionstart[0];

				ShowQuestion300one(0);
			}

			else if (playtype == 1000)
			{

				db.updateanswered();
				txtresult.Visibility = ViewStates.Gone;
				btnresult.Text = strmain;

				// Mode 1000 loads by stadt and shows index 1 first, which is the list's second
				// entry and is labelled 2/N.
				questionPlay = db.GetQuestionstadt(stadt);
				totalQuestion = questionPlay.Count;
				index = 1;
				ShowQuestion300(index);
			}

			else if (playtype == 100)
			{

				db.updateanswered();
				txtresult.Visibility = ViewStates.Gone;
				btnresult.Text = strmain;
				questionPlay = db.GetQuestion100();
				totalQuestion = questionPlay.Count;
				index = 1;
				ShowQuestion300(index);
			}

			else
			{
				// Practice loads the questions named in test, then clears test so it collects the
				// numbers shown in this session; no question is shown here, because OnResume
				// displays index 0.
				txtresult.Visibility = ViewStates.Gone;
				questionPlay = db.GetlastQuestionMode(test);
				test.Clear();
				totalQuestion = questionPlay.Count;
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;




				}
			}
			listView = FindViewById<ListView>(Resource.Id.listcolors);


			
			if (playtype == 300)
			{
				adp = new HomeScreenAdapter(this, questionPlay);

				listView.Adapter = adp;
			}
			else
			{
				adp = new HomeScreenAdapter(this, questionPlay);

				listView.Adapter = adp;
			}
			// List taps jump to the tapped question through OnListItemClick.
			listView.ItemClick += OnListItemClick;


			txtright.Text = "" + correctAnswer;
			txtfalse.Text = "" + falseanswer;

			// The four buttons report answers 1-4, the same numbering as correctAnswernum,
			// answered and selectedanswer.
			btnA.Click += delegate
			{
				Buttonclick(1);
			};

			btnB.Click += delegate
			{
				Buttonclick(2);
			};

			btnC.Click += delegate
			{
				Buttonclick(3);
			};

			btnD.Click += delegate
			{
				Buttonclick(4);
			};
			// Switches the shown question between its two text sets; see arabicquestion.
			txtlanguage.Click += delegate
			{
				arabicquestion(index);
			};


			btnnext.Click += delegate
			{
				qnext();
			};

			btnback.Click += delegate
			{
				qback();
			};


			// Finish handler: stops the timers in the timed modes, settles the counters where a
			// mode leaves them to the end, then goes to MainActivity or to the result activity.
			btnresult.Click += delegate
			{
				if (playtype == 1 || playtype == 2 || playtype == 0 || playtype == 33 || playtype == 34)
				{
					mCountDown.Cancel();
					timerexam.Stop();
				}
				//للامتحان حتى نظهر عدد الاسئنة الصحيحة والخاطئة في نهاية وقت الامتحان
				if (playtype == 34 || playtype == 33)
				{
					// Exam answers are not scored when picked, so they are counted here: only
					// questions with answered > 0 count. For example, 3 answered with 2 matching
					// gives correct +2 and false +1, and unanswered questions count for neither.
					for (int counttrueordfalse = 0; counttrueordfalse < questionPlay.Count; counttrueordfalse++)
					{
						if (questionPlay[counttrueordfalse].answered > 0)
						{
							if (questionPlay[counttrueordfalse].correctAnswernum == questionPlay[counttrueordfalse].answered)
							{
								correctAnswer = correctAnswer + 1;
							}
							else
							{
								falseanswer = falseanswer + 1;
							}
						}
					}
				}
				//هنا للتصحيح في مراجعة الاسئلة السابقة
				if (playtype == 11)
				{
					// Zeroed first because OnCreate already counted mode 11; a question with no
					// selection (0) is counted as false only if it is not taken as a match.
					correctAnswer = 0;
					falseanswer = 0;
					for (int counttrueordfalse = 0; counttrueordfalse < questionPlay.Count; counttrueordfalse++)
					{
						if (questionPlay[counttrueordfalse].correctAnswernum == questionPlay[counttrueordfalse].selectedanswer)
						{
							correctAnswer = correctAnswer + 1;
						}
						else if (questionPlay[counttrueordfalse].selectedanswer != 0)
						{
							falseanswer = falseanswer + 1;
						}
					}
				}
				// Modes 100, 300 and 1000 return to MainActivity without a result screen.
				if (playtype == 100 || playtype == 300 || playtype == 1000)
				{
					Intent i = new Intent(this, typeof(MainActivity));
					StartActivity(i);
				}
				else
				{

					Intent i = new Intent(this, typeof(result));

					// Get Current Score
					Bundle score1 = new Bundle();
					score1.PutInt("SCORE", score);
					score1.PutInt("playtypelast", playtype);
					score1.PutInt("falseanswer", falseanswer);
					score1.PutInt("correctanswer", correctAnswer);
					score1.PutInt("total", totalQuestion);

					// Adds every loaded question number to test, after the numbers already
					// gathered while browsing.
					for (int i1 = 0; i1 < questionPlay.Count; i1++)
					{
						test.Add(questionPlay[i1].qnum.ToString());
					}
					score1.PutStringArrayList("test", test);
					score1.PutStringArrayList("errorquestion", errorquestion);

					// Put down to Bundle
					//Give bundle to Intent
					i.PutExtras(score1);

					// Call result
					StartActivity(i);
				}
			};

		} // end of onCreate


		/// <summary>
		/// Exam modes go through the finish button so its answer-counting loop runs; other modes
		/// stop the timers and pass the current counters and lists unchanged. Called by
		/// CountDown.OnFinish and by ShowQuestion once the index passes the end.
		/// </summary>
		public void showresult()
		{
			if (playtype == 34 || playtype == 33)
			{
				btnresult.PerformClick();
				return;
			}
			mCountDown?.Cancel();
			timerexam?.Stop();

			Intent i = new Intent(this, typeof(result));

			// Get Current Score
			Bundle score1 = new Bundle();
			score1.PutInt("playtypelast", playtype);
			score1.PutInt("SCORE", score);
			score1.PutInt("falseanswer", falseanswer);
			score1.PutInt("correctanswer", correctAnswer);
			score1.PutInt("total", totalQuestion);

			score1.PutStringArrayList("test", test);
			score1.PutStringArrayList("errorquestion", errorquestion);

			// Put down to Bundle
			//Give bundle to Intent
			i.PutExtras(score1);

			// Call result
			StartActivity(i);
		}
		/// <summary>
		/// Fires on a timer thread, not the UI thread, so the label update is marshalled through
		/// RunOnUiThread. At 00 : 00 it stops itself, sends the result bundle and finishes the
		/// activity; otherwise it counts down one second.
		/// </summary>
		void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{

			// Both parts must reach zero; for example, count 0 with countminutes 1 wraps to 00 :
			// 59 instead of ending.
			if (count == 0 && (countminutes == 0))
			{
				timerexam.Stop();

				Intent i = new Intent(this, typeof(result));

				// Get Current Score
				Bundle score1 = new Bundle();
				score1.PutInt("SCORE", score);
				score1.PutInt("playtypelast", playtype);
				score1.PutInt("falseanswer", falseanswer);
				score1.PutInt("correctanswer", correctAnswer);
				score1.PutInt("total", totalQuestion);

				for (int i1 = 0; i1 < questionPlay.Count; i1++)
				{
					test.Add(questionPlay[i1].qnum.ToString());
				}
				score1.PutStringArrayList("test", test);
				score1.PutStringArrayList("errorquestion", errorquestion);

				// Put down to Bundle
				//Give bundle to Intent
				i.PutExtras(score1);

				// Call result
				StartActivity(i);
				this.Finish();
			}
			else
			{
				count--;
				if (count < 0)
				{
					count = 59;
					countminutes--;

				}
				// Pads each part to two digits: count 7 becomes "07", and 3 minutes 4 seconds
				// displays as 03 : 04.
				string ms = "00";
				string ss = "00";
				if (count < 10)
				{
					ss = "0" + count;
				}
				else
				{
					ss = "" + count;
				}
				if (countminutes < 10)
				{
					ms = "0" + countminutes;
				}
				else
				{
					ms = "" + countminutes;
				}
				var timestring = ms + " : " + ss;

				RunOnUiThread(() => txtScore.Text = timestring);
			}

		}


		/// <summary>
		/// Mode 300 steps count300 up to at most 300 and refetches that record before showing it.
		/// Other modes advance while index &lt; totalQuestion - 1 and pick the Show method by mode;
		/// with 20 questions, next is disabled once index reaches 19.
		/// </summary>
		private void qnext()
		{

			if (playtype == 300)
			{
				if (count300 < 300)
				{


					btnback.Enabled = true;
					btnnext.Enabled = true;
					count300 = count300 + 1;
					index = count300 - 1;

					// The record is refetched with the entry's current answered and sortnum, then
					// replaces the entry, so list and display stay in step.
					List<Question> questionstart = db.GetQuestionone(count300, questionPlay[count300-1].answered, questionPlay[count300-1].sortnum);
					questionPlay[count300-1] = questionstart[0];
					ShowQuestion300one(count300 - 1);
				}
				else
				{
					btnnext.Enabled = false;
				}


    }
			else
			{
				if ((index) < (totalQuestion - 1))
				{
					btnback.Enabled = true;
					btnnext.Enabled = true;
					if (playtype == 33)
					{
						// The assignment inside the argument updates the static index before the
						// Show method uses it.
						ShowQuestionexam(index = index + 1);
					}
					else if (playtype == 34)
					{
						ShowQuestionexam(index = index + 1);
					}
					else if (playtype == 11)
					{
						ShowQuestionresult(index = index + 1);
					}
					else if (playtype == 300 || playtype == 1000 || playtype == 100)
					{
						ShowQuestion300(index = index + 1);
					}
					else
					{
						ShowQuestion(index = index + 1);
					}
				}
				else
				{
					btnnext.Enabled = false;
				}
			}

		}

		/// <summary>
		/// Mirror of qnext: mode 300 stops at position 1, and other modes stop at index 0 and
		/// disable the back button there.
		/// </summary>
		private void qback()
		{
			
			if (playtype == 300)
			{
				if (count300 > 1)
				{


					btnback.Enabled = true;
					btnnext.Enabled = true;
					count300 = count300 - 1;
					index = count300 - 1;

					List<Question> questionstart = db.GetQuestionone(count300, questionPlay[count300 - 1].answered, questionPlay[count300 - 1].sortnum);
					questionPlay[count300 - 1] = questionstart[0];
					ShowQuestion300one(count300 - 1);
				}
				else
				{
					btnback.Enabled = false;
				}


			}
			else
			{
				if ((index) > 0)
				{
					btnnext.Enabled = true;
					btnback.Enabled = true;
					if (playtype == 33)
					{
						ShowQuestionexam(index = index - 1);
					}
					else if (playtype == 34)
					{
						ShowQuestionexam(index = index - 1);
					}
					else if (playtype == 11)
					{
						ShowQuestionresult(index = index - 1);
					}
					else if (playtype == 300 || playtype == 1000 || playtype == 100)
					{
						ShowQuestion300(index = index - 1);
					}
					else
					{
						ShowQuestion(index = index - 1);
					}
				}
				else
				{
					btnback.Enabled = false;
				}
			}
		}



		/// <summary>
		/// Applies a tap on answer btnnum (1-4) to the shown question, with behaviour by mode. Exam
		/// modes allow changes and give no feedback; mode 11 ignores taps; the other modes accept
		/// only the first answer, colour right/wrong after 500 ms and update the counters.
		/// </summary>
		private void Buttonclick(int btnnum)
		{
			//مقدمة
			if (playtype == 33 || playtype == 34)
			{
				// The exam answer is stored both in the list and in the database under qnum; the
				// buttons are reset and only the chosen one is marked blue.
				questionPlay[index].answered = btnnum;
				db.updateanswered(qnum, btnnum);
				getbasicbuttons();

				if (index < questionPlay.Count)
				{
					if (questionPlay[index].correctAnswernum == btnnum)
					{
						questionPlay[index].qtype = 1;
						score = score + 10;
						questionPlay[index].sortnum = 3;
						Getansweredbutton(correctanswernum);
					}
					else
					{
						// Each change to a wrong answer adds qnum again, so the list can hold
						// duplicates.
						errorquestion.Add(
							qnum.ToString());

						questionPlay[index].sortnum = 3;
						Getansweredbutton(btnnum);

					}
				}
				listView.Adapter = adp;

				adp.NotifyDataSetChanged();
				// Scrolls the list to the start of the 25-item block holding the question; index
				// 37 gives 37 / 25 * 25 = 25.
				listView.SetSelection(index / 25 * 25);

				txtright.Text = "" + (correctAnswer);
				txtfalse.Text = "" + (falseanswer);
			}
			else if (playtype == 11)
			{
				//To show result must stay

			}
			else if (playtype == 100 || playtype == 1000)
			{
				//مسابقات
				if (questionPlay[index].answered == 0)
				{
					questionPlay[index].answered = btnnum;

					if (index < questionPlay.Count)
					{
						if (questionPlay[index].correctAnswernum == btnnum)
						{
							questionPlay[index].qtype = 1;
							score = score + 10;
							correctAnswer++;
							questionPlay[index].sortnum = 1;

							// The colouring runs after 500 ms on the UI thread's Handler, using
							// correctanswernum as it is when the delay ends.
							new Android.OS.Handler().PostDelayed(() =>
							{
								Getcorrectbutton(correctanswernum);
							}, 500);
							new Android.OS.Handler().PostDelayed(() =>
							{
							}, 1000);
						}
						else
						{
							errorquestion.Add(
									qnum.ToString());
							falseanswer++;
							questionPlay[index].sortnum = 2;
							new Android.OS.Handler().PostDelayed(() =>
							{
								Getcorrectbutton(correctanswernum);
								Getfalsebutton(btnnum);
							}, 500);
							new Android.OS.Handler().PostDelayed(() =>
							{
							}, 1000);

						}
					}
					listView.Adapter = adp;

					adp.NotifyDataSetChanged();
					listView.SetSelection(index / 25 * 25);

					txtright.Text = "" + (correctAnswer);
					txtfalse.Text = "" + (falseanswer);
				}
			}
			else if (playtype == 300)
			{
				// Mode 300 tracks its position in count300, so the entry is addressed as count300
				// - 1 rather than through index.
				if (questionPlay[count300 -1].answered == 0)
				{
					questionPlay[count300 -1].answered = btnnum;

					if (index < questionPlay.Count)
					{
						if (questionPlay[count300 -1].correctAnswernum == btnnum)
						{
							questionPlay[count300 - 1].qtype = 1;
							score = score + 10;
							correctAnswer++;
							questionPlay[count300 - 1].sortnum = 1;
							new Android.OS.Handler().PostDelayed(() =>
							{
								Getcorrectbutton(correctanswernum);
							}, 500);
							new Android.OS.Handler().PostDelayed(() =>
							{
							}, 1000);
						}
						else
						{
							errorquestion.Add(
									qnum.ToString());
							falseanswer++;
							questionPlay[count300 - 1].sortnum = 2;
							new Android.OS.Handler().PostDelayed(() =>
							{
								Getcorrectbutton(correctanswernum);
								Getfalsebutton(btnnum);
							}, 500);
							new Android.OS.Handler().PostDelayed(() =>
							{
							}, 1000);

						}
					}
					listView.Adapter = adp;

					adp.NotifyDataSetChanged();
					listView.SetSelection(index / 25 * 25);

					txtright.Text = "" + (correctAnswer);
					txtfalse.Text = "" + (falseanswer);
				}
			}
			else
			{
				//تدريب
				if (questionPlay[index].answered == 0)
				{
					questionPlay[index].answered = btnnum;

					if (index < questionPlay.Count)
					{
						if (questionPlay[index].correctAnswernum == btnnum)
						{
							questionPlay[index].qtype = 1;
							score = score + 10;
							correctAnswer++;
							questionPlay[index].sortnum = 1;
							new Android.OS.Handler().PostDelayed(() =>
							{
								Getcorrectbutton(correctanswernum);
							}, 500);
							// Practice advances on its own after 1000 ms; past the last question
							// ShowQuestion calls showresult, ending the session.
							new Android.OS.Handler().PostDelayed(() =>
							{
								ShowQuestion(index = index + 1);
							}, 1000);
						}
						else
						{
							errorquestion.Add(
									qnum.ToString());
							falseanswer++;
							questionPlay[index].sortnum = 2;
							new Android.OS.Handler().PostDelayed(() =>
							{
								Getcorrectbutton(correctanswernum);
								Getfalsebutton(btnnum);
							}, 500);
							new Android.OS.Handler().PostDelayed(() =>
							{
								ShowQuestion(index = index + 1);
							}, 1000);

						}
					}
					listView.Adapter = adp;

					adp.NotifyDataSetChanged();
					listView.SetSelection(index / 25 * 25);

					txtright.Text = "" + (correctAnswer);
					txtfalse.Text = "" + (falseanswer);
				}
			}


		}

		/// <summary>
		/// Counts the shared count field up by one per elapsed event and shows the raw number on
		/// the UI thread.
		/// </summary>
		void Ts111(object sender, System.Timers.ElapsedEventArgs e)
		{
			count++;

			RunOnUiThread(() => txtScore.Text = "" + count);
		}

		/// <summary>
		/// Clears the four answer colours back to WhiteSmoke.
		/// </summary>
		public void getbasicbuttons()
		{
			// empty the backaground color
			btnA.SetBackgroundColor(Color.WhiteSmoke);
			btnB.SetBackgroundColor(Color.WhiteSmoke);
			btnC.SetBackgroundColor(Color.WhiteSmoke);
			btnD.SetBackgroundColor(Color.WhiteSmoke);
		}


		/// <summary>
		/// Maps 1-4 to buttons A-D; any other value leaves every button unchanged. The two methods
		/// below use the same mapping.
		/// </summary>
		public void Getansweredbutton(int btnnum)
		{
			//marking answered button as blue
			if (btnnum == 1)
			{
				btnA.SetBackgroundColor(Color.LightBlue);
			}
			else if (btnnum == 2)
			{
				btnB.SetBackgroundColor(Color.LightBlue);
			}
			else if (btnnum == 3)
			{
				btnC.SetBackgroundColor(Color.LightBlue);
			}
			else if (btnnum == 4)
			{
				btnD.SetBackgroundColor(Color.LightBlue);
			}
		}

		public void Getcorrectbutton(int btnnum)
		{
			//marking correct answer button as green
			if (btnnum == 1)
			{
				btnA.SetBackgroundColor(Color.LightGreen);
			}
			else if (btnnum == 2)
			{
				btnB.SetBackgroundColor(Color.LightGreen);
			}
			else if (btnnum == 3)
			{
				btnC.SetBackgroundColor(Color.LightGreen);
			}
			else if (btnnum == 4)
			{
				btnD.SetBackgroundColor(Color.LightGreen);
			}
		}

		public void Getfalsebutton(int btnnum)
		{
			//marking chosen button as false (Red Color)
			if (btnnum == 1)
			{
				btnA.SetBackgroundColor(Color.LightPink);
			}
			else if (btnnum == 2)
			{
				btnB.SetBackgroundColor(Color.LightPink);
			}
			else if (btnnum == 3)
			{
				btnC.SetBackgroundColor(Color.LightPink);
			}
			else if (btnnum == 4)
			{
				btnD.SetBackgroundColor(Color.LightPink);
			}
		}
		/// <summary>
		/// Displays questionPlay[index] in its primary text set and updates the shared qnum,
		/// correctanswernum and bookmark state. Past the end it calls showresult instead. Every
		/// display appends qnum to test, so revisiting a question adds it again. An answered
		/// question shows the right button green and a wrong choice pink.
		/// </summary>
		public void ShowQuestion(Int32 index)
		{
			if (index < totalQuestion)
			{
				clickfreez = 0;
				thisQuestion++;

				txtQuestion.Gravity = GravityFlags.Left;
				btnA.Gravity = GravityFlags.Left;
				btnB.Gravity = GravityFlags.Left;
				btnC.Gravity = GravityFlags.Left;
				btnD.Gravity = GravityFlags.Left;
				txtQuestion.Text = questionPlay[index].question;
				btnA.Text = questionPlay[index].answerA;
				btnB.Text = questionPlay[index].answerB;
				btnC.Text = questionPlay[index].answerC;
				btnD.Text = questionPlay[index].answerD;

				correctanswernum = questionPlay[index].correctAnswernum;
				qnum = questionPlay[index].qnum;
				qtype = questionPlay[index].qtype;

				// The label names the set the next tap switches to, so it reads "Ar" while the
				// primary text is shown.
				txtlanguage.Text = "Ar";
				txtcuur.Text = (index + 1) + "/" + totalQuestion;
				txtnumquestion.Text = "" + qnum;
				string s = questionPlay[index].img;
				test.Add(qnum.ToString());
				if (s == "" || s == null)
				{
					img.Visibility = ViewStates.Gone;
				}
				else
				{
					// Looks up a drawable by the lowercased image name; GetIdentifier returns 0
					// when none exists.
					int ims = Resources.GetIdentifier(questionPlay[index].img.ToLower(), "drawable", PackageName);
					img.Visibility = ViewStates.Visible;
					img.SetBackgroundResource(ims);
				}
				imageint1 = db.getint1(qnum);
				if (imageint1 == 1)
				{
					img2.SetImageResource(Resource.Mipmap.presentb);
				}
				else
				{
					img2.SetImageResource(Resource.Mipmap.present);
				}

				//reset button
				if (questionPlay[index].answered == 0)
				{
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);

				}
				else
				{
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);

					if (questionPlay[index].correctAnswernum == questionPlay[index].answered)
					{
						Getcorrectbutton(questionPlay[index].answered);
					}
					else
					{
						Getcorrectbutton(questionPlay[index].correctAnswernum);
						Getfalsebutton(questionPlay[index].answered);
					}
				}
			} //end if
			else
			{
				showresult();
			}
		} //  End ShowQuestions method

		/// <summary>
		/// Same display as ShowQuestion for modes 100, 300 and 1000, without adding to test or
		/// ending the session past the end. txtresult is coloured blue, green or pink for
		/// unanswered, right or wrong.
		/// </summary>
		public void ShowQuestion300(Int32 index)
		{
			if (index < totalQuestion)
			{
				clickfreez = 0;
				thisQuestion++;

				txtQuestion.Gravity = GravityFlags.Left;
				btnA.Gravity = GravityFlags.Left;
				btnB.Gravity = GravityFlags.Left;
				btnC.Gravity = GravityFlags.Left;
				btnD.Gravity = GravityFlags.Left;
				txtQuestion.Text = questionPlay[index].question;
				btnA.Text = questionPlay[index].answerA;
				btnB.Text = questionPlay[index].answerB;
				btnC.Text = questionPlay[index].answerC;
				btnD.Text = questionPlay[index].answerD;
				correctanswernum = questionPlay[index].correctAnswernum;
				qnum = questionPlay[index].qnum;
				qtype = questionPlay[index].qtype;
				txtlanguage.Text = "Ar";
				txtcuur.Text = (index + 1) + "/" + totalQuestion;
				txtnumquestion.Text = "" + qnum;
				string s = questionPlay[index].img;
				if (s == "" || s == null)
				{
					img.Visibility = ViewStates.Gone;
				}
				else
				{
					int ims = Resources.GetIdentifier(questionPlay[index].img.ToLower(), "drawable", PackageName);
					img.Visibility = ViewStates.Visible;
					img.SetBackgroundResource(ims);
				}
				imageint1 = db.getint1(qnum);
				if (imageint1 == 1)
				{
					img2.SetImageResource(Resource.Mipmap.presentb);
				}
				else
				{
					img2.SetImageResource(Resource.Mipmap.present);
				}
				//reset button
				if (questionPlay[index].answered == 0)
				{
					txtresult.SetBackgroundColor(Color.LightBlue);
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);

				}
				else
				{
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);

					if (questionPlay[index].correctAnswernum == questionPlay[index].answered)
					{
						Getcorrectbutton(questionPlay[index].answered);
						txtresult.SetBackgroundColor(Color.LightGreen);
					}
					else
					{
						txtresult.SetBackgroundColor(Color.LightPink);

						Getcorrectbutton(questionPlay[index].correctAnswernum);
						Getfalsebutton(questionPlay[index].answered);
					}
				}
			}
		}


		/// <summary>
		/// Mode 300 display of one refetched entry; unlike the others it has no bounds check, so
		/// callers must pass an index below questionPlay.Count.
		/// </summary>
		public void ShowQuestion300one(Int32 index)
		{

			
			clickfreez = 0;
			txtQuestion.Gravity = GravityFlags.Left;
			btnA.Gravity = GravityFlags.Left;
			btnB.Gravity = GravityFlags.Left;
			btnC.Gravity = GravityFlags.Left;
			btnD.Gravity = GravityFlags.Left;
			txtQuestion.Text = questionPlay[index].question;
			btnA.Text = questionPlay[index].answerA;
			btnB.Text = questionPlay[index].answerB;
			btnC.Text = questionPlay[index].answerC;
			btnD.Text = questionPlay[index].answerD;
			correctanswernum = questionPlay[index].correctAnswernum;
			qnum = questionPlay[index].qnum;
			qtype = questionPlay[index].qtype;
			txtlanguage.Text = "Ar";
			txtcuur.Text = (index + 1) + "/" + totalQuestion;
			txtnumquestion.Text = "" + qnum;
			string s = questionPlay[index].img;
			if (s == "" || s == null)
			{
				img.Visibility = ViewStates.Gone;
			}
			else
			{
				int ims = Resources.GetIdentifier(questionPlay[index].img.ToLower(), "drawable", PackageName);
				img.Visibility = ViewStates.Visible;
				img.SetBackgroundResource(ims);
			}
			imageint1 = db.getint1(qnum);
			if (imageint1 == 1)
			{
				img2.SetImageResource(Resource.Mipmap.presentb);
			}
			else
			{
				img2.SetImageResource(Resource.Mipmap.present);
			}
			//reset button
			if (questionPlay[index].answered == 0)
			{
				txtresult.SetBackgroundColor(Color.LightBlue);
				btnA.SetBackgroundColor(Color.WhiteSmoke);
				btnB.SetBackgroundColor(Color.WhiteSmoke);
				btnC.SetBackgroundColor(Color.WhiteSmoke);
				btnD.SetBackgroundColor(Color.WhiteSmoke);

			}
			else
			{
				btnA.SetBackgroundColor(Color.WhiteSmoke);
				btnB.SetBackgroundColor(Color.WhiteSmoke);
				btnC.SetBackgroundColor(Color.WhiteSmoke);
				btnD.SetBackgroundColor(Color.WhiteSmoke);

				if (questionPlay[index].correctAnswernum == questionPlay[index].answered)
				{
					Getcorrectbutton(questionPlay[index].answered);
					txtresult.SetBackgroundColor(Color.LightGreen);
				}
				else
				{
					txtresult.SetBackgroundColor(Color.LightPink);

					Getcorrectbutton(questionPlay[index].correctAnswernum);
					Getfalsebutton(questionPlay[index].answered);
				}
			}
		}


		/// <summary>
		/// Review display driven by selectedanswer instead of answered. With no selection the
		/// correct answer still shows green on a blue strip; otherwise the choice is judged as in
		/// ShowQuestion300.
		/// </summary>
		public void ShowQuestionresult(Int32 index)
		{
			if (index < totalQuestion)
			{
				clickfreez = 0;
				thisQuestion++;
				txtQuestion.Gravity = GravityFlags.Left;
				btnA.Gravity = GravityFlags.Left;
				btnB.Gravity = GravityFlags.Left;
				btnC.Gravity = GravityFlags.Left;
				btnD.Gravity = GravityFlags.Left;
				txtQuestion.Text = questionPlay[index].question;
				btnA.Text = questionPlay[index].answerA;
				btnB.Text = questionPlay[index].answerB;
				btnC.Text = questionPlay[index].answerC;
				btnD.Text = questionPlay[index].answerD;
				correctanswernum = questionPlay[index].correctAnswernum;
				qnum = questionPlay[index].qnum;
				qtype = questionPlay[index].qtype;

				txtlanguage.Text = "Ar";
				txtcuur.Text = (index + 1) + "/" + totalQuestion;
				txtnumquestion.Text = "" + qnum;
				test.Add(qnum.ToString());
				string s = questionPlay[index].img;
				if (s == "" || s == null)
				{
					img.Visibility = ViewStates.Gone;
				}
				else
				{
					int ims = Resources.GetIdentifier(questionPlay[index].img.ToLower(), "drawable", PackageName);
					img.Visibility = ViewStates.Visible;
					img.SetBackgroundResource(ims);
				}
				imageint1 = db.getint1(qnum);
				if (imageint1 == 1)
				{
					img2.SetImageResource(Resource.Mipmap.presentb);
				}
				else
				{
					img2.SetImageResource(Resource.Mipmap.present);
				}

				//reset button
				if (questionPlay[index].selectedanswer == 0)
				{
					txtresult.SetBackgroundColor(Color.LightBlue);
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);
					Getcorrectbutton(questionPlay[index].correctAnswernum);
				}
				else
				{
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);

					if (questionPlay[index].correctAnswernum == questionPlay[index].selectedanswer)
					{
						Getcorrectbutton(questionPlay[index].selectedanswer);
						txtresult.SetBackgroundColor(Color.LightGreen);
					}
					else
					{
						txtresult.SetBackgroundColor(Color.LightPink);

						Getcorrectbutton(questionPlay[index].correctAnswernum);
						Getfalsebutton(questionPlay[index].selectedanswer);
					}
				}
			} //end if

		} //  End ShowQuestions method

		/// <summary>
		/// Exam display: marks only the chosen answer blue and reveals nothing about correctness.
		/// </summary>
		public void ShowQuestionexam(Int32 index)
		{
			if (index < totalQuestion)
			{
				clickfreez = 0;
				thisQuestion++;
				txtQuestion.Gravity = GravityFlags.Left;
				btnA.Gravity = GravityFlags.Left;
				btnB.Gravity = GravityFlags.Left;
				btnC.Gravity = GravityFlags.Left;
				btnD.Gravity = GravityFlags.Left;
				txtQuestion.Text = questionPlay[index].question;
				btnA.Text = questionPlay[index].answerA;
				btnB.Text = questionPlay[index].answerB;
				btnC.Text = questionPlay[index].answerC;
				btnD.Text = questionPlay[index].answerD;

				correctanswernum = questionPlay[index].correctAnswernum;
				qnum = questionPlay[index].qnum;
				qtype = questionPlay[index].qtype;

				txtlanguage.Text = "Ar";
				txtcuur.Text = (index + 1) + "/" + totalQuestion;
				txtnumquestion.Text = "" + qnum;
				string s = questionPlay[index].img;
				test.Add(qnum.ToString());
				if (s == "" || s == null)
				{
					img.Visibility = ViewStates.Gone;
				}
				else
				{
					int ims = Resources.GetIdentifier(questionPlay[index].img.ToLower(), "drawable", PackageName);
					img.Visibility = ViewStates.Visible;
					img.SetBackgroundResource(ims);
				}
				imageint1 = db.getint1(qnum);
				if (imageint1 == 1)
				{
					img2.SetImageResource(Resource.Mipmap.presentb);
				}
				else
				{
					img2.SetImageResource(Resource.Mipmap.present);
				}

				//reset button
				if (questionPlay[index].answered == 0)
				{
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);

				}
				else
				{
					btnA.SetBackgroundColor(Color.WhiteSmoke);
					btnB.SetBackgroundColor(Color.WhiteSmoke);
					btnC.SetBackgroundColor(Color.WhiteSmoke);
					btnD.SetBackgroundColor(Color.WhiteSmoke);
					Getansweredbutton(questionPlay[index].answered);

					
				
        }
			} //end if

		} //  End ShowQuestions method

		/// <summary>
		/// Swaps question and answers between the primary fields and the "ar" fields when the
		/// question has non-empty alternate text. The label tracks which set is next, and gravity
		/// switches to right for the alternate set and back to left for the primary one.
		/// </summary>
		public void arabicquestion(int index)
		{
			if ((questionPlay[index].questionar != "") && (questionPlay[index].questionar != null))
			{
				if (txtlanguage.Text == "Ar")
				{


					txtQuestion.Text = questionPlay[index].questionar;
					btnA.Text = questionPlay[index].answerAar;
					btnB.Text = questionPlay[index].answerBar;
					btnC.Text = questionPlay[index].answerCar;
					btnD.Text = questionPlay[index].answerDar;
					txtlanguage.Text = "DE";
					txtQuestion.Gravity = GravityFlags.Right;
					btnA.Gravity = GravityFlags.Right;
					btnB.Gravity = GravityFlags.Right;
					btnC.Gravity = GravityFlags.Right;
					btnD.Gravity = GravityFlags.Right;
				}
				else
				if (txtlanguage.Text == "DE")
				{
					txtQuestion.Text = questionPlay[index].question;
					btnA.Text = questionPlay[index].answerA;
					btnB.Text = questionPlay[index].answerB;
					btnC.Text = questionPlay[index].answerC;
					btnD.Text = questionPlay[index].answerD;
					txtlanguage.Text = "Ar";
					txtQuestion.Gravity = GravityFlags.Left;
					btnA.Gravity = GravityFlags.Left;
					btnB.Gravity = GravityFlags.Left;
					btnC.Gravity = GravityFlags.Left;
					btnD.Gravity = GravityFlags.Left;
				}
			}
		}

		/// <summary>
		/// Setup runs once per instance; later resumes only call the base method. It zeroes the
		/// counters, including mode 11's counts from OnCreate, which the finish handler recounts
		/// from selectedanswer. It also replaces test and errorquestion with empty lists and shows
		/// the first question.
		/// </summary>
		protected override void OnResume()
		{
			if (resumed)
			{
				base.OnResume();
				return;
			}
			resumed = true;
			falseanswer = 0;
			correctAnswer = 0;
			totalQuestion = 0;

			adView1 = FindViewById<AdView>(Resource.Id.ad_view);
			var adRequest1 = new AdRequest.Builder().Build();
			if (adView1 != null)
			{
				adView1.LoadAd(adRequest1);
			}
			test = new List<string> { };
			errorquestion = new List<string> { };
			var extras = Intent.Extras;

			if (extras != null)
			{
				// Reread with 0 as the default when the key is missing.
				playtype = extras.GetInt("playtype", 0);
			}
			// Overrides the index set in OnCreate, so display starts with the list's first entry.
			index = 0;
			base.OnResume();

			// Only practice (a playtype outside the listed codes) reloads its questions here from
			// the extras' test list.
			if (playtype != 0 && playtype != 33 && playtype != 300 && playtype != 100
				&& playtype != 1 && playtype != 2 && playtype != 34 && playtype != 1000 && playtype != 11)
			{
				txtresult.Visibility = ViewStates.Gone;
				if (extras != null)
				{
					test = extras.GetStringArrayList("test");
					errorquestion = extras.GetStringArrayList("errorquestion");
				}
				questionPlay = db.GetlastQuestionMode(test);
				test.Clear();
			}

			// With an empty list, ShowQuestion(0) finds 0 < 0 false and goes straight to
			// showresult.
			totalQuestion = questionPlay.Count;
			if (playtype == 11)
			{
				ShowQuestionresult(index);
			}
			else
			{
				// Every mode except 11 shows its first question through ShowQuestion, which also
				// adds its qnum to test, and all list cells are set back to sortnum 0.
				ShowQuestion(index);
				for (int i = 0; i < totalQuestion; i++)
				{

					questionPlay[i].sortnum = 0;



				}
			}

			listView = FindViewById<ListView>(Resource.Id.listcolors);
			// A fresh adapter over the current questionPlay; the adp field still holds the adapter
			// from OnCreate.
			listView.Adapter = new HomeScreenAdapter(this, questionPlay);



			//Listview

			listView.ItemClick += OnListItemClick;

		}//onresume

		/// <summary>
		/// The tapped row position becomes the index. Mode 300 also sets count300 to position + 1
		/// and refetches that record before showing it.
		/// </summary>
		private void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			index = e.Position;
			if (playtype == 11)
			{
				ShowQuestionresult(index);
			}
			else if (playtype == 33 || playtype == 34)
			{
				ShowQuestionexam(index);
			}
			else if (playtype == 300)
			{
				count300 = e.Position+1;
				List<Question> questionstart = db.GetQuestionone(count300, questionPlay[count300 - 1].answered, questionPlay[count300 - 1].sortnum);
				questionPlay[count300 - 1] = questionstart[0];
				ShowQuestion300one(count300 - 1);
			}
			else
			{
				ShowQuestion(index);
			}
		}

		/// <summary>
		/// Numbered list cells for questionPlay, coloured by sortnum: 0 WhiteSmoke, 1 green, 2
		/// pink, any other value blue. It keeps a reference to the list it is given, so edits to
		/// those Question objects appear after NotifyDataSetChanged.
		/// </summary>
		public class HomeScreenAdapter : BaseAdapter<Question>
		{
			private List<Question> items;
			private Activity context;

			public HomeScreenAdapter(Activity context, List<Question> items) : base()
			{
				this.context = context;
				this.items = items;
			}

			/// <summary>
			/// Row ids are simply positions.
			/// </summary>
			public override long GetItemId(int position)
			{
				return position;
			}

			public override Question this[int position]
			{
				get { return items[position]; }
			}

			public override int Count
			{
				get { return items.Count; }
			}
			/// <summary>
			/// Reuses convertView when one is passed, otherwise inflates the cell layout, then
			/// labels the cell with position + 1 and colours it by the item's sortnum.
			/// </summary>
			public override View GetView(int position, View convertView, ViewGroup parent)
			{


				Question item = items[position];
				View view = convertView;
				if (view == null)
					view = context.LayoutInflater.Inflate(Resource.Layout.scoringtableadapter, null);
				int numberanswerd = item.sortnum;
				view.FindViewById<TextView>(Resource.Id.listtxtnumberquestion).Text = "" + (position + 1);
				if (numberanswerd == 0)
				{


					view.FindViewById<TextView>(Resource.Id.listtxtnumberquestion).SetBackgroundColor(Color.WhiteSmoke);
				}
				else if (numberanswerd == 2)
				{


					view.FindViewById<TextView>(Resource.Id.listtxtnumberquestion).SetBackgroundColor(Color.LightPink);
				}
				else if (numberanswerd == 1)
				{


					view.FindViewById<TextView>(Resource.Id.listtxtnumberquestion).SetBackgroundColor(Color.LightGreen);
				}
				else
				{

					view.FindViewById<TextView>(Resource.Id.listtxtnumberquestion).SetBackgroundColor(Color.LightBlue);
				}

				return view;
			}


		} // End of Class

	} // End of Class
}
