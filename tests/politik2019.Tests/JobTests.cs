/*
 * Runs xUnit tests of the politik2019 app by launching it on a Phone built on its assembly,
 * sending tap, pick, back and wait commands, and checking the printed screen along with rows read
 * straight from the app's SQLite database. PhoneTest's constructor wipes the shared data folder
 * and launches once, so each test begins on the main menu of a fresh install. Start can launch
 * again on the same folder to check what persists. Do stores each reply in screen, and Line, Text,
 * Activity and Correct parse that stored reply, so they only see the screen as of the last
 * command. Tests run one at a time because they share one folder and the static Looper.Main that
 * each new phone resets.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Device;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace politik2019.Tests
{
    // Each test starts on a fresh install, drives the app through the phone and reads its screen.
    public abstract class PhoneTest : IDisposable
    {
        // DbHelper keeps the documents folder it first sees, so all the phones here share one.
        protected static readonly string Data = Path.Combine(Path.GetTempPath(), "politik2019-tests");
        /// <summary>
        /// Replaced on every Start, so after a relaunch the old phone and its activity stack are
        /// dropped and only the data folder carries over.
        /// </summary>
        protected Phone phone;
        /// <summary>
        /// The last reply from Launch or Do; every helper below reads it rather than asking the
        /// phone again.
        /// </summary>
        protected string screen;

        protected PhoneTest()
        {
            // Removing the folder deletes the database file, so the launch that follows finds no
            // data left by an earlier test.
            if (Directory.Exists(Data))
                Directory.Delete(Data, true);
            Start();
        }

        // the back key stops a quiz's or an exam's timers, which would count on into the next test
        public void Dispose()
        {
            // Activity is the first screen line, so this matches only while the quiz or exam
            // activity is on top; other screens have no timers to stop.
            if (Activity == "[playing]")
                Do("back");
        }

        protected string Start()
        {
            // The Phone constructor sets the documents folder to the same Data path again, so a
            // relaunch reads the database the previous launch wrote.
            phone = new Phone(typeof(MainActivity).Assembly, Data);
            return screen = phone.Launch();
        }

        protected string Do(string command) => screen = phone.Do(command);

        /// <summary>
        /// Finds the first screen line that starts with the id and a colon, and returns the rest of
        /// it, trimmed. For the line txtcuur: "1/10" it returns "1/10" with its quotes. An id that
        /// is not on the screen gives "", because a failed match has an empty group.
        /// </summary>
        protected string Line(string id) => Regex.Match(screen, "^" + id + ":(.*)$", RegexOptions.Multiline).Groups[1].Value.Trim();

        /// <summary>
        /// Takes the part between the first and the last quote of Line, so a line such as "السؤال
        /// 2" right gives السؤال 2 without the gravity word.
        /// </summary>
        protected string Text(string id) => Regex.Match(Line(id), "^\"(.*)\"").Groups[1].Value;

        /// <summary>
        /// For example "[MainActivity]" or "[playing]", or "the app closed" once the stack is
        /// empty.
        /// </summary>
        protected string Activity => screen.Split('\n')[0];

        protected static object Sql(string sql)
        {
            // With pooling off, disposing the connection really closes the file, so the test's own
            // queries never appear in the open-connection count. ExecuteScalar returns the first
            // column of the first row, and SQLite integers come back as long, which is why the
            // asserts compare with values such as 7L.
            using var connection = new SqliteConnection("Data Source=" + Path.Combine(Data, "politic20188.db") + ";Pooling=False");
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = sql;
            return command.ExecuteScalar();
        }

        // the app's connections to its database that are open now
        protected static int OpenConnections() =>
            new DirectoryInfo("/proc/self/fd").GetFiles().Count(fd => fd.LinkTarget?.EndsWith("politic20188.db") == true);

        /// <summary>
        /// Reads the shown question number from the current screen, so it must be called while a
        /// question is displayed.
        /// </summary>
        protected int Correct() => Convert.ToInt32(Sql("select correctnum from question where qnum=" + Text("txtnumberquestion")));

        // taps the right answer, or the one after it; returns the button tapped
        protected int Answer(bool right)
        {
            // Correct() % 4 + 1 turns the answers 1, 2, 3 and 4 into 2, 3, 4 and 1, so the wrong
            // pick is always one of the four buttons and never the right one.
            int button = right ? Correct() : Correct() % 4 + 1;
            Do("tap btnAns" + button);
            return button;
        }
    }

    public class JobTests : PhoneTest
    {
        [Fact]
        public void MenuOpensOnTheSavedState()
        {
            // The constructor's launch has already created the table; the update is then seen by
            // the second launch. The stored stadt is the spinner position plus one, so 9 shows the
            // ninth entry.
            Sql("update options1 set stadt=9");
            Start();
            Assert.Equal("[MainActivity]", Activity);
            Assert.Equal("Niedersachsen", Line("spinner1"));
        }

        [Fact]
        public void PickedStateIsSavedForTheNextStart()
        {
            // Position 6 is stored as stadt 7, and the next launch shows it again.
            Do("pick spinner1 6");
            Assert.Equal(7L, Sql("select stadt from options1"));
            Start();
            Assert.Equal("Hessen", Line("spinner1"));
        }

        [Fact]
        public void QuizColoursAnswersCountsAndEndsAfterTheTenth()
        {
            Do("tap button1");
            Assert.Equal("1/10", Text("txtcuur"));
            // After the first question is shown, the app holds no connection to its database file.
            Assert.Equal(0, OpenConnections());
            int right = Answer(true);
            // Split(' ')[^1] takes the last word of the line. Straight after the tap no time has
            // passed on the phone's clock, so the colouring, which is posted for later, has not
            // run yet.
            Assert.Equal("bg=WhiteSmoke", Line("btnAns" + right).Split(' ')[^1]);
            Do("wait 0.5");
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + right));
            Assert.Equal("1", Text("txtright"));
            // Half a second later the quiz has moved on to question 2 by itself.
            Do("wait 0.5");
            Assert.Equal("2/10", Text("txtcuur"));
            int correct = Correct();
            int wrong = Answer(false);
            Do("wait 0.5");
            Assert.EndsWith("bg=LightPink", Line("btnAns" + wrong));
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + correct));
            Assert.Equal("1", Text("txtfalse"));
            // The progress list shows one entry per question: green for right, pink for wrong, and
            // WhiteSmoke for the one not yet answered.
            Assert.StartsWith("[\"1\" bg=LightGreen] [\"2\" bg=LightPink] [\"3\" bg=WhiteSmoke]", Line("listcolors"));
            // Eight more right answers on questions 3 to 10 make 1 + 8 = 9 right and 1 wrong; the
            // tenth answer opens the result screen.
            for (int i = 3; i <= 10; i++)
            {
                Do("wait 0.5");
                Answer(true);
                Do("wait 1");
            }
            Assert.Equal("[result]", Activity);
            Assert.Equal(("9", "1", "10"), (Text("txtcorrect"), Text("txtwrong"), Text("txttotal")));
        }

        [Fact]
        public void ExamMarksAndStoresAnswersMovesAndCountsAtTheEnd()
        {
            // The state is picked first, so that the exam's state questions come from stadt 7.
            Do("pick spinner1 6");
            Do("tap button2");
            Assert.Equal("1/33", Text("txtcuur"));
            // The bar counts seconds of the exam's 3600, as the wait of 3600 further down
            // confirms.
            Assert.Equal("1/3600", Line("progressBar"));
            // The exam's 33 questions are the rows with qlevel above 0, and none of them is a
            // state question (qnum above 300) from a state other than 7.
            Assert.Equal((33L, 0L), (Sql("select count() from question where qlevel>0"),
                Sql("select count() from question where qlevel>0 and qnum>300 and stadt<>7")));
            string qnum = Text("txtnumberquestion");
            int right = Answer(true);
            // In the exam an answer is only marked in blue and saved in selectedanswer; it is not
            // shown as right or wrong.
            Assert.EndsWith("bg=LightBlue", Line("btnAns" + right));
            Assert.Equal((long)right, Sql("select selectedanswer from question where qnum=" + qnum));
            Assert.StartsWith("[\"1\" bg=LightBlue] [\"2\" bg=WhiteSmoke]", Line("listcolors"));
            Do("tap btnnext");
            Assert.Equal("2/33", Text("txtcuur"));
            Assert.EndsWith("bg=WhiteSmoke", Line("btnAns" + right));
            Do("tap btnback");
            Assert.Equal(("1/33", qnum), (Text("txtcuur"), Text("txtnumberquestion")));
            Assert.EndsWith("bg=LightBlue", Line("btnAns" + right));
            // List positions start at 0, so position 32 is question 33.
            Do("pick listcolors 32");
            Assert.Equal("33/33", Text("txtcuur"));
            Do("tap btnendt");
            Assert.Equal("[result]", Activity);
            // Unanswered questions count as neither right nor wrong: 1 right, 0 wrong, out of 33.
            Assert.Equal(("1", "0", "33"), (Text("txtcorrect"), Text("txtwrong"), Text("txttotal")));
            // when the time runs out
            Do("tap btnmain");
            Do("tap button2");
            Answer(true);
            Do("tap btnnext");
            Answer(false);
            // Letting the whole 3600 seconds pass ends the exam and counts one right and one wrong
            // answer.
            Do("wait 3600");
            Assert.Equal(("[result]", "1", "1"), (Activity, Text("txtcorrect"), Text("txtwrong")));
        }

        [Fact]
        public void AllQuestionsOneByOneWithFeedbackAndBackToTheMenu()
        {
            Do("tap button3");
            // In this mode the end button is labelled Hauptmenü and leads back to the menu.
            Assert.Equal(("1/300", "1", "Hauptmenü"), (Text("txtcuur"), Text("txtnumberquestion"), Text("btnendt")));
            int right = Answer(true);
            Do("wait 1");
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + right));
            // One second after the answer, the question is still 1/300, so this mode does not move
            // on by itself.
            Assert.Equal("1/300", Text("txtcuur"));
            Do("tap btnnext");
            Assert.Equal(("2/300", "Frage 2"), (Text("txtcuur"), Text("txttest")));
            Do("tap btnback");
            Assert.Equal("1/300", Text("txtcuur"));
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + right));
            // Position 149 is question 150.
            Do("pick listcolors 149");
            Assert.Equal(("150/300", "Frage 150"), (Text("txtcuur"), Text("txttest")));
            Do("tap btnendt");
            Assert.Equal("[MainActivity]", Activity);
        }

        [Fact]
        public void FavouritesNeedAMarkedQuestion()
        {
            Do("tap button4");
            Assert.Equal("[MainActivity]", Activity);
            // With no question marked, the menu stays on top and only shows the toast.
            Assert.Contains("toast: Noch keine Fragen als Favoriten markiert", screen);
            // Marking rows in int1 directly makes exactly questions 7 and 12 the favourites, shown
            // in question-number order.
            Sql("update question set int1=1 where qnum in (7, 12)");
            Do("tap button4");
            Assert.Equal(("1/2", "7"), (Text("txtcuur"), Text("txtnumberquestion")));
            int correct = Correct();
            int wrong = Answer(false);
            Do("wait 0.5");
            Assert.EndsWith("bg=LightPink", Line("btnAns" + wrong));
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + correct));
        }

        [Fact]
        public void StateQuestionsOfTheChosenStateWithoutArabic()
        {
            Do("pick spinner1 2");
            Do("tap button7");
            // Picking position 2 gives stadt 3, whose ten questions start at question 321.
            Assert.Equal(("1/10", "321"), (Text("txtcuur"), Text("txtnumberquestion")));
            Do("tap txtlanguage");
            // The label names the language the next tap would switch to; for a state question the
            // tap leaves the text in German.
            Assert.Equal(("Ar", "Frage 321"), (Text("txtlanguage"), Text("txttest")));
            int right = Answer(true);
            Do("wait 0.5");
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + right));
            Do("tap btnnext");
            Assert.Equal("322", Text("txtnumberquestion"));
        }

        [Fact]
        public void ExitClosesTheApp()
        {
            // The phone reports closed once no activity is left on the stack.
            Do("tap button8");
            Assert.True(phone.Closed);
            Assert.Equal("the app closed\n", screen);
        }

        [Fact]
        public void StarMarksAndUnmarksAFavourite()
        {
            Do("tap button3");
            // The star image is present while unmarked and presentb while marked, and each tap
            // flips int1 between 1 and 0.
            Assert.Equal("image=present", Line("imgimg2"));
            Do("tap imgimg2");
            Assert.Equal("image=presentb", Line("imgimg2"));
            Assert.Equal(1L, Sql("select int1 from question where qnum=1"));
            Do("tap imgimg2");
            Assert.Equal("image=present", Line("imgimg2"));
            Assert.Equal(0L, Sql("select int1 from question where qnum=1"));
        }

        [Fact]
        public void LanguageSwitchShowsTheQuestionOnScreenInArabicAndBack()
        {
            Do("tap button3");
            Do("tap btnnext");
            Do("tap txtlanguage");
            // Arabic text is right-aligned, which Line shows as the trailing word right.
            Assert.Equal(("DE", "\"السؤال 2\" right"), (Text("txtlanguage"), Line("txttest")));
            Assert.StartsWith("\"السؤال 2، الجواب أ\" right", Line("btnAns1"));
            Do("tap txtlanguage");
            Assert.Equal(("Ar", "\"Frage 2\""), (Text("txtlanguage"), Line("txttest")));
            Do("tap btnback");
            Do("tap txtlanguage");
            // After switching back to German and going to question 1, a single tap shows it in
            // Arabic again.
            Assert.Equal("السؤال 1", Text("txttest"));
        }

        [Fact]
        public void TimerCountsDownAndEndsTheQuiz()
        {
            Do("tap button1");
            // In the quiz the bar starts at 1 of 300 and goes up one for each second that passes
            // on the phone's clock, so a wait of 3 gives 4.
            Assert.Equal("1/300", Line("progressBar"));
            Do("wait 3");
            Assert.Equal("4/300", Line("progressBar"));
            // the countdown text runs on a System.Timers timer, in real time
            for (int i = 0; i < 50 && Text("txtscore") == ""; i++)
            {
                Thread.Sleep(100);
                Do("wait 0");
            }
            // Minutes and seconds left of the five minutes, read in the first ten real seconds.
            Assert.Matches("^04 : 5[0-9]$", Text("txtscore"));
            // After 300 seconds on the phone's clock, the quiz has ended on its own.
            Do("wait 300");
            Assert.Equal("[result]", Activity);
        }

        [Fact]
        public void BackKeyReturnsToTheMenuAndStopsTheTimers()
        {
            Do("tap button1");
            Do("back");
            Assert.Equal("[MainActivity]", Activity);
            // Going past the quiz's 300 seconds does not move the app, so nothing that the quiz
            // started acts after the back key.
            Do("wait 400");
            Assert.Equal("[MainActivity]", Activity);
        }

        [Fact]
        public void QuestionImageShowsOnlyWhereOneIsNamed()
        {
            Do("tap button3");
            // A view that is hidden or that describes to nothing gets no line, so question 1 shows
            // no imgimg line.
            Assert.DoesNotContain("imgimg:", screen);
            // Position 20 is question 21, whose image appears as the view's background resource.
            Do("pick listcolors 20");
            Assert.Equal("bg=bild21", Line("imgimg"));
        }

        [Fact]
        public void ResultShowsTheCountsThatPlayingHandsOver()
        {
            Do("tap button1");
            Answer(true);
            Do("wait 1");
            Answer(false);
            Do("wait 1");
            Do("tap btnendt");
            Assert.Equal("[result]", Activity);
            Assert.Equal(("1", "1", "10"), (Text("txtcorrect"), Text("txtwrong"), Text("txttotal")));
            // back on the quiz, its progress stays
            Do("back");
            Assert.Equal("3/10", Text("txtcuur"));
            Assert.StartsWith("[\"1\" bg=LightGreen] [\"2\" bg=LightPink] [\"3\" bg=WhiteSmoke]", Line("listcolors"));
        }

        [Fact]
        public void ReviewShowsTheExamWithItsStoredAnswers()
        {
            Do("tap button2");
            string first = Text("txtnumberquestion");
            int correct = Correct();
            int wrong = Answer(false);
            Do("tap btnnext");
            Answer(true);
            Do("tap btnendt");
            Do("tap btnreview");
            Assert.Equal(("1/33", first), (Text("txtcuur"), Text("txtnumberquestion")));
            Assert.EndsWith("bg=LightPink", Line("btnAns" + wrong));
            Assert.EndsWith("bg=LightGreen", Line("btnAns" + correct));
            // The review shows the first answer as pink and the right one as green, both taken
            // from the stored answers.
            Assert.StartsWith("[\"1\" bg=LightPink] [\"2\" bg=LightGreen] [\"3\" bg=LightBlue]", Line("listcolors"));
            Assert.Equal(("1", "1"), (Text("txtright"), Text("txtfalse")));
        }

        [Fact]
        public void WrongQuestionsAgain()
        {
            Do("tap button1");
            string wrong = Text("txtnumberquestion");
            Answer(false);
            Do("wait 1");
            Answer(true);
            Do("wait 1");
            Do("tap btnendt");
            Do("tap btnerror");
            // Only the one question answered wrongly comes back, as 1/1.
            Assert.Equal(("1/1", wrong), (Text("txtcuur"), Text("txtnumberquestion")));
        }

        [Fact]
        public void SameTestAgainAfterAQuizAndAfterAnExam()
        {
            Do("tap button1");
            string first = Text("txtnumberquestion");
            Do("tap btnendt");
            Do("tap btnagain");
            // The same first question comes back, with the count and the timer reset.
            Assert.Equal(("1/10", first, "1/300"), (Text("txtcuur"), Text("txtnumberquestion"), Line("progressBar")));
            Do("back");
            Do("tap button2");
            first = Text("txtnumberquestion");
            Do("tap btnendt");
            Do("tap btnagain");
            Assert.Equal(("1/33", first, "1/3600"), (Text("txtcuur"), Text("txtnumberquestion"), Line("progressBar")));
        }

        [Fact]
        public void ResultGoesBackToTheMenu()
        {
            Do("tap button1");
            Do("tap btnendt");
            // The menu button on the result screen leads back to the menu.
            Do("tap btnmain");
            Assert.Equal("[MainActivity]", Activity);
        }
    }
}
