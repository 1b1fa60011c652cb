/*
 * Carries the data of one question as twenty public, settable properties, thirteen strings and
 * seven ints, and does no work of its own. The constructor takes one argument per property and
 * assigns each to the property of the same name, so any property can still be changed after
 * construction.
 */
namespace politik2019
{
    public class Question
    {
        public string question { get; set; }
        public string answerA { get; set; }
        public string answerB { get; set; }
        public string answerC { get; set; }
        public string answerD { get; set; }
        public string correctAnswer { get; set; }
        public string questionar { get; set; }
        public string answerAar { get; set; }
        public string answerBar { get; set; }
        public string answerCar { get; set; }
        public string answerDar { get; set; }
        /// <summary>
        /// Kept apart from correctAnswer, and nothing here ties the number to the string, so
        /// whoever builds a Question must set both so they agree.
        /// </summary>
        public int correctAnswernum { get; set; }
        public int qnum { get; set; }
        public int qtype { get; set; }
        public int sortnum { get; set; }
        public int answered { get; set; }
        public string stadt { get; set; }
        public string img { get; set; }
        public int selectedanswer { get; set; }
        public int int1 { get; set; }

        /// <summary>
        /// The arguments are positional and many share a type, so swapping two strings or two ints
        /// compiles without warning; named arguments at the call site guard against that.
        /// </summary>
        public Question(string question, string answerA, string answerB, string answerC, string answerD,
            string correctAnswer, string questionar, string answerAar, string answerBar, string answerCar,
            string answerDar, int correctAnswernum, int qnum, int qtype, int sortnum, int answered,
            string stadt, string img, int selectedanswer, int int1)
        {
            this.question = question;
            this.answerA = answerA;
            this.answerB = answerB;
            this.answerC = answerC;
            this.answerD = answerD;
            this.correctAnswer = correctAnswer;
            this.questionar = questionar;
            this.answerAar = answerAar;
            this.answerBar = answerBar;
            this.answerCar = answerCar;
            this.answerDar = answerDar;
            this.correctAnswernum = correctAnswernum;
            this.qnum = qnum;
            this.qtype = qtype;
            this.sortnum = sortnum;
            this.answered = answered;
            this.stadt = stadt;
            this.img = img;
            this.selectedanswer = selectedanswer;
            this.int1 = int1;
        }
    }
}
