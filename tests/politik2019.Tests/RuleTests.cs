/*
 * Checks the app's database rules through DbHelper, building a fresh helper on the phone's top
 * view for each call. The tests cover state numbering from the spinner resource, review order,
 * favourites, and a question number the database lacks. The favourites test expects no question to
 * be marked when it starts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace politik2019.Tests
{
    // The rules the jobs rest on, through DbHelper on the phone's running app.
    public class RuleTests : PhoneTest
    {
        private DbHelper Db() => new DbHelper(phone.Top);

        [Fact]
        public void EveryStateOfTheSpinnerHasItsNumberInOrder()
        {
            var states = XDocument.Load(Path.Combine(System.AppContext.BaseDirectory, "Resources/values/strings.xml"))
                .Root.Elements("string-array").Single(e => (string)e.Attribute("name") == "list_of_state").Elements("item").ToList();
            // Each of the 16 states maps to its 1-based position, and a name outside the list
            // gives 0.
            Assert.Equal(16, states.Count);
            for (int i = 0; i < states.Count; i++)
                Assert.Equal(i + 1, Db().getnumstadt(states[i].Value));
            Assert.Equal(0, Db().getnumstadt("Österreich"));
        }

        [Fact]
        public void ReviewKeepsTheOrderOfTheTest()
        {
            var quiz = Db().GetQuestionquiz();
            // Numbers passed in reverse still come back in quiz order, renumbered 1 to 10.
            var review = Db().GetlastQuestionMode(quiz.Select(q => q.qnum.ToString()).Reverse().ToList());
            Assert.Equal(quiz.Select(q => q.qnum), review.Select(q => q.qnum));
            Assert.Equal(Enumerable.Range(1, 10), review.Select(q => q.sortnum));
        }

        [Fact]
        public void FavouritesAreCountedAndListedInOrder()
        {
            var db = Db();
            Assert.Equal(0, db.getnumfav());
            db.updateint1(300, 1);
            db.updateint1(5, 1);
            Assert.Equal(2, db.getnumfav());
            // Favourites list by ascending question number, not in the order they were marked.
            Assert.Equal(new[] { 5, 300 }, db.GetQuestion100().Select(q => q.qnum));
            db.updateint1(300, 0);
            Assert.Equal((1, 0), (db.getnumfav(), db.getint1(300)));
        }

        [Fact]
        public void AQuestionMissingFromTheDatabase()
        {
            var db = Db();
            // A missing number gives an empty review and a flag of 0, yet loading that single
            // question throws.
            Assert.Empty(db.GetlastQuestionMode(new List<string> { "461" }));
            Assert.Equal(0, db.getint1(461));
            Assert.ThrowsAny<System.Exception>(() => db.GetQuestionone(461, 0, 1));
        }
    }
}
