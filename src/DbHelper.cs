/*
 * Keeps the app's question database as a file. On first access it copies a bundled raw resource
 * into the MyDocuments folder, and from then on it opens that file directly for every read and
 * write. Each public method gets its own connection through WritableDatabase, runs one query or
 * update built from its arguments, and closes the connection before it returns. Most of the
 * methods that return question lists also write each row's running position into its qlevel
 * column, and GetlastQuestionMode later sorts by that column to restore the same order. The
 * options1 table holds the chosen stadt number: it is written to all its rows and read back from
 * the row with id 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Database.Sqlite;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace politik2019
{
    /// <summary>
    /// Extends SQLiteOpenHelper but changes how the database is obtained. The WritableDatabase
    /// override returns a connection to the copied file, so for every access in this class the name
    /// and version given to the base constructor do not decide which file is used.
    /// </summary>
    public class DbHelper:SQLiteOpenHelper
    {
        /// <summary>
        /// Folder that receives the copied database; GetSQLitePath joins it with DB_NAME to form
        /// the full path.
        /// </summary>
        private static String DB_PATH = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        /// <summary>
        /// File name used both for the copy on disk and for the base helper. The bundled resource
        /// is chosen separately, by its resource id in CreateSQLiteDB, so renaming one does not
        /// rename the other.
        /// </summary>
        private static String DB_NAME = "politic20188.db";
        /// <summary>
        /// Passed only to the base constructor; OnUpgrade is empty and the file is opened directly,
        /// so raising it migrates nothing.
        /// </summary>
        private static int VERSION = 1;

        /// <summary>
        /// Kept so that CreateSQLiteDB can open the raw resource through its Resources.
        /// </summary>
        private readonly Context context;

        /// <summary>
        /// Does not touch the disk; the file copy waits until the first WritableDatabase access.
        /// </summary>
        public DbHelper(Context context) : base(context, DB_NAME, null, VERSION)
        {
            this.context = context;
        }

        private String GetSQLitePath()
        {
            return Path.Combine(DB_PATH, DB_NAME);
        }

        /// <summary>
        /// Every read of this property runs CreateSQLiteDB, so it returns a newly opened connection
        /// rather than a cached one. Two reads give two separate connections, and the methods below
        /// close what they get when they are done.
        /// </summary>
        public override SQLiteDatabase WritableDatabase
        {
            get
            {
                return CreateSQLiteDB();
            }
        }

        /// <summary>
        /// Returns an open read-write connection to the file at GetSQLitePath, copying the bundled
        /// resource there first if the file is not yet present. It returns null when the copy
        /// reports failure or when any step throws.
        /// </summary>
        private SQLiteDatabase CreateSQLiteDB()
        {
            SQLiteDatabase sqLiteDB = null;

            String sPath = GetSQLitePath();
            System.IO.Stream streamSQLite = null;
            System.IO.FileStream streamWriter = null;

            Boolean sqlDBReady = false;

            try
            {
                // An existing file is reused as it is, so int1, selectedanswer, qlevel and stadt
                // values written in earlier runs survive restarts, and the resource is not copied
                // again.
                if (System.IO.File.Exists(sPath))
                {
                    sqlDBReady = true;
                }
                else
                {
                    streamSQLite = context.Resources.OpenRawResource(Resource.Raw.politic20188); 
                    // The file does not exist on this branch, so OpenOrCreate creates it and the
                    // copy starts on an empty file.
                    streamWriter = new System.IO.FileStream(sPath, System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.Write);

                    // Because of short-circuit evaluation, CopySQLiteDB runs only when both
                    // streams were obtained, and it closes both streams itself.
                    if (streamSQLite != null && streamWriter != null && CopySQLiteDB(streamSQLite, streamWriter))
                    {
                        sqlDBReady = true;
                    }
                }

                if (sqlDBReady)
                {
                    // OpenReadwrite opens an existing file, which is why the copy has to finish
                    // before this call.
                    sqLiteDB = SQLiteDatabase.OpenDatabase(sPath, null, DatabaseOpenFlags.OpenReadwrite);
                }
            }
            catch (Exception ex)
            {
            }

            // Stays null if the copy failed or an exception was caught above.
            return sqLiteDB;
        }

        /// <summary>
        /// Copies the whole input stream into the file in chunks of at most 1024 bytes and returns
        /// true only if every read and write completed. Both streams are closed on every path, so
        /// the caller must not use them afterwards.
        /// </summary>
        private Boolean CopySQLiteDB(System.IO.Stream streamSQLite, System.IO.FileStream streamWriter)
        {
            Boolean result = false;
            int bufferSize = 1024;

            byte[] buffer = new byte[bufferSize];
            try
            {
                int readCount = streamSQLite.Read(buffer,0,bufferSize);
                // Read returns 0 only at the end of the stream, so each pass writes exactly
                // readCount bytes. With full reads, a 2500-byte resource is written as 1024, 1024
                // and 452 bytes before a read of 0 ends the loop.
                while (readCount > 0)
                {
                    streamWriter.Write(buffer, 0, readCount);
                    readCount = streamSQLite.Read(buffer, 0, bufferSize);
                }

                // Reached only when the loop ends normally; an exception from Read or Write skips
                // this line, and false is returned after the finally block closes the streams.
                result = true;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Closing the writer flushes its buffered bytes to the file before CreateSQLiteDB
                // opens it.
                streamWriter.Close();
                streamSQLite.Close();
            }

            return result;
        }

        /// <summary>
        /// Creates nothing: the tables arrive with the copied file.
        /// </summary>
        public override void OnCreate(SQLiteDatabase db)
        {
        }

        /// <summary>
        /// Performs no migration for any pair of versions.
        /// </summary>
        public override void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion)
        {

        }


      




        /// <summary>
        /// Stores sortnum in the qlevel column of the rows whose qnum equals qnum. The readers
        /// below call it once per row while their own cursor is still open, so each call opens and
        /// closes a second connection alongside theirs.
        /// </summary>
        public void updatesort(int qnum,int sortnum)
        {
            // Both values are ints, so for qnum 57 and sortnum 3 the text becomes update question
            // set qlevel=3 where qnum=57.
            String strUpdate = "update question  set qlevel=" +
                sortnum +
                " where qnum=" +
                qnum +
                " " ;




            // A new connection is opened for this call alone; closing it here does not affect a
            // caller's own open connection.
            var db = WritableDatabase;
            db.ExecSQL(strUpdate);
            db.Close();
        }



        //text1亂數取得10題
        public List<Question> GetQuestionquiz()
        {
            // Draws 10 random rows with qnum below 301 and numbers them 1 to 10 in the drawn
            // order. Each number is stored in that row's qlevel, so GetlastQuestionMode can reload
            // the same draw in order. If anything throws, the method returns whatever it has read
            // so far.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
            try
            {
                // ORDER BY random() shuffles the filtered rows and limit 10 keeps the first ten;
                // if fewer rows match, the list is shorter.
                cursor = db.RawQuery("SELECT * FROM question where qnum<301  ORDER BY random() limit 10 ", null);
                if (cursor == null)
                {
                    return null;
                }


                // On a non-empty cursor the do-while reads the first row before moving on. On an
                // empty cursor the first GetString throws, the catch absorbs it, and an empty list
                // is returned.
                cursor.MoveToFirst();
                do
                {

                    // Column indexes are looked up by name for every row. A missing column gives
                    // -1, the read then throws, and the catch ends the loop.
                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    // stadt is read as text and passed on as a string, while GetQuestionstadt and
                    // GetQuestiontest filter that column against an int.
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    // The Question receives qlevel 0. The row's position goes into the sorti
                    // argument instead, and updatesort writes that same position to the qlevel
                    // column.
                    int qlevel = 0;
                    sorti = sorti + 1;
                    // Because this runs inside the read loop, the first drawn row gets qlevel 1,
                    // the second 2, and so on. Rows not drawn this time keep their earlier values.
                    updatesort(qnum1, sorti);

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti, qlevel, stadt,qimg1, selectedanswer,int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                // The cursor is closed before the connection; db.Close after the catch runs on
                // both the normal path and the caught path.
                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }
        /// <summary>
        /// Loads the rows whose qnum equals numquestion and writes sortt into their qlevel column.
        /// Each Question gets sortt as its position and ans as its qlevel argument. There is no try
        /// block here, so an unmatched qnum makes the first cursor read throw to the caller.
        /// </summary>
        public List<Question> GetQuestionone(int numquestion, int ans,int sortt)
        {
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
           

            // numquestion is an int concatenated into the text, so 42 gives where qnum=42; if
            // several rows matched, each would produce its own Question with the same sortt.
            cursor = db.RawQuery("SELECT * FROM question  where qnum=" + numquestion + " ", null);

            if (cursor == null)
            {
                return null;
            }


            cursor.MoveToFirst();
            do
            {

                string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));

                int qlevel = ans;
                // Nothing is counted here; every row takes the caller's sortt as its position.
                sorti = sortt;
                updatesort(qnum1, sorti);
                Question question = new Question(strQuestion, strAanswer, strBanswer,
                    strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                    strCar, strDar, correctnum, qnum1, qtype1, sorti, qlevel, stadt,qimg1,selectedanswer,int1);
                listQuestion.Add(question);



            } while (cursor.MoveToNext());



            cursor.Close();
            db.Close();
            return listQuestion;
        }



        //text2全部亂數
        public List<Question> GetQuestionMode()
        {
            // Same flow as GetQuestionquiz, but with no qnum filter and a limit of 33, so rows
            // with a qnum of 301 or more can be drawn too. Positions 1 to 33 are written to
            // qlevel.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
            try
            {
                // limit 33 caps the list; if fewer rows match, the list is shorter and is never
                // padded.
                cursor = db.RawQuery("SELECT * FROM question  ORDER BY random() limit 33  ", null);
                if (cursor == null)
                {
                    return null;
                }


                cursor.MoveToFirst();
                do
                {

                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    int qlevel = 0;

                   

                    sorti = sorti + 1;
                    updatesort(qnum1, sorti);

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti, qlevel, stadt,qimg1, selectedanswer,int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }


       


        //text3依州取得33題
        public List<Question> GetQuestiontest(int stadtnum)
        {
            // Draws up to 33 random rows from two groups: all rows with qnum below 301 and the
            // rows whose stadt equals stadtnum. Their positions are numbered and stored the same
            // way as in GetQuestionquiz.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
            try
            {
                // For stadtnum 7 the condition reads qnum<301 or stadt=7, so stadt-7 rows are
                // shuffled in with the general rows. A stadtnum of 0 from an unmatched name adds
                // only rows whose stadt is 0.
                cursor = db.RawQuery("SELECT * FROM question where qnum<301 or stadt="+stadtnum+"  ORDER BY random() limit 33  ", null);
                if (cursor == null)
                {
                    return null;
                }


                cursor.MoveToFirst();
                do
                {

                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    int qlevel = 0;

                   

                    sorti = sorti + 1;
                    updatesort(qnum1, sorti);

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti,
                        qlevel, stadt, qimg1, selectedanswer,int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }



        //text4收藏
        public List<Question> GetQuestion100()
        {
            // Returns every row with int1 set to 1, in qnum order, and writes positions 1 upward
            // into qlevel. getnumfav counts rows with this same filter, so its result equals the
            // length of this list when nothing changes in between.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
            try
            {
                // ORDER BY qnum keeps the numbering stable: the lowest qnum with int1=1 gets
                // position 1.
                cursor = db.RawQuery("SELECT * FROM question where int1=1  ORDER BY qnum  ", null);
                if (cursor == null)
                {
                    return null;
                }


                cursor.MoveToFirst();
                do
                {

                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    int qlevel = 0;

                   
                    sorti = sorti + 1;
                    updatesort(qnum1, sorti);

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti,
                        qlevel, stadt, qimg1, selectedanswer,int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }


        
        //text5依州
        public List<Question> GetQuestionstadt(int stadtnum)
        {
            // Returns all rows whose stadt equals stadtnum, in qnum order, and writes positions 1
            // upward into qlevel the same way. The int is concatenated, so stadtnum 3 gives where
            // stadt=3.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
            try
            {
                cursor = db.RawQuery("SELECT * FROM question where stadt="+ stadtnum + "  ORDER BY qnum  ", null);
                if (cursor == null)
                {
                    return null;
                }


                cursor.MoveToFirst();
                do
                {

                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    int qlevel = 0;

                  
                    sorti = sorti + 1;
                    updatesort(qnum1, sorti);

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti,
                        qlevel, stadt, qimg1, selectedanswer, int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }



        //text6
        public List<Question> GetQuestion300()
        {
            // Returns every row with qnum below 301 in ascending qnum order and writes each row's
            // 1-based position into qlevel. If qnum values 1 to 300 are all present, every row
            // ends with qlevel equal to its qnum, after up to 300 updatesort connections.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            int sorti = 0;
            try
            {
                // Rows with qnum 301 and above are left out, as they are in GetQuestionquiz.
                cursor = db.RawQuery("SELECT * FROM question where qnum <301  ORDER BY qnum  ", null);
                if (cursor == null)
                {
                    return null;
                }


                cursor.MoveToFirst();
                do
                {

                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));
                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));
                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    int qlevel = 0;


                    sorti = sorti + 1;
                    updatesort(qnum1, sorti);

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti,
                        qlevel, stadt, qimg1, selectedanswer, int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }

        /// <summary>
        /// Builds 300 placeholder Questions without querying. Each has qnum i and position i for i
        /// from 1 to 300, with empty strings and zeros in every other argument, and nothing is
        /// written to the database.
        /// </summary>
        public List<Question> GetQuestion300listview()
        {
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            int sorti = 0;
            try
            {
                
                // The bound is fixed at 300 rather than read from the table, so it lines up with
                // GetQuestion300 only while that query returns qnum 1 to 300.
                for (int i = 1; i <= 300; i++)
                {
                    string strQuestion = "";
                    string strAanswer = "";
                    string strBanswer = "";
                    string strCanswer = "";
                    string strDanswer = "";
                    string strCorrectAnswer = "";

                    string strQar = "";
                    string strAar = "";
                    string strBar = "";
                    string strCar = "";
                    string strDar = "";

                    int correctnum = 0;
                    int qnum1 = i;
                    int qtype1 = 0;
                    string qimg1 = "";
                    string stadt = "";//字串
                    int selectedanswer = 0;
                    int int1 = 0;
                    int qlevel = 0;


                    // sorti rises together with i, so position and qnum are equal for every
                    // placeholder.
                    sorti = sorti + 1;
                    

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, sorti,
                        qlevel, stadt, qimg1, selectedanswer, int1);
                    listQuestion.Add(question);

                }



            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }




        //lastquestions
        public List<Question> GetlastQuestionMode(IList<string> lastquestions)
        {
            // Reloads the questions whose qnum is in lastquestions, sorted by their stored qlevel,
            // so a set numbered by one of the readers above comes back in that order. It does not
            // call updatesort, so the stored positions are only read, not rewritten.
            List<Question> listQuestion = new List<Question>();
            var db = WritableDatabase;
            ICursor cursor;
            string templasttxt;
            templasttxt = "";
            // Index of the final element, which lets the loop leave off the trailing comma; an
            // empty list gives -1 and no placeholders.
            int last = lastquestions.Count() - 1;
            

            int qlevelfortxt = 0;

            // Adds one ? per element; for three entries the text becomes ?,?,? and the query reads
            // qnum in (?,?,?).
            for (int i = 0; i < lastquestions.Count(); i++)
            {
                if (i == last)
                {
                    templasttxt = templasttxt + "?";
                }
                else
                {
                    templasttxt = templasttxt + "?,";
                }


            }
            try
            {
                // The list's strings are bound as parameters, one per placeholder, so the counts
                // match. A qnum listed twice still returns its row once, and values with no
                // matching row are simply absent from the result.
                cursor = db.RawQuery("SELECT * FROM question  where qnum in (" + templasttxt + ") ORDER BY qlevel ", lastquestions.ToArray());
                if (cursor == null)
                {
                    return null;
                }


                cursor.MoveToFirst();
                do
                {

                    string strQuestion = cursor.GetString(cursor.GetColumnIndex("qde"));
                    string strAanswer = cursor.GetString(cursor.GetColumnIndex("ade"));
                    string strBanswer = cursor.GetString(cursor.GetColumnIndex("bde"));
                    string strCanswer = cursor.GetString(cursor.GetColumnIndex("cde"));
                    string strDanswer = cursor.GetString(cursor.GetColumnIndex("dde"));
                    string strCorrectAnswer = cursor.GetString(cursor.GetColumnIndex("correctde"));

                    string strQar = cursor.GetString(cursor.GetColumnIndex("qar"));
                    string strAar = cursor.GetString(cursor.GetColumnIndex("aar"));
                    string strBar = cursor.GetString(cursor.GetColumnIndex("bar"));
                    string strCar = cursor.GetString(cursor.GetColumnIndex("car"));
                    string strDar = cursor.GetString(cursor.GetColumnIndex("dar"));

                    int correctnum = cursor.GetInt(cursor.GetColumnIndex("correctnum"));

                    string qimg1 = cursor.GetString(cursor.GetColumnIndex("qimg"));
                    string stadt = cursor.GetString(cursor.GetColumnIndex("stadt"));//字串
                    int qlevel = 0;
                    int qnum1 = cursor.GetInt(cursor.GetColumnIndex("qnum"));
                    int qtype1 = cursor.GetInt(cursor.GetColumnIndex("qtype"));

                    // The stored qlevel goes into the position argument that the other readers
                    // fill with sorti, while the Question's qlevel argument stays 0.
                    qlevelfortxt = cursor.GetInt(cursor.GetColumnIndex("qlevel"));

                    int int1 = cursor.GetInt(cursor.GetColumnIndex("int1"));
                    int selectedanswer = cursor.GetInt(cursor.GetColumnIndex("selectedanswer"));

                   

                    Question question = new Question(strQuestion, strAanswer, strBanswer,
                        strCanswer, strDanswer, strCorrectAnswer, strQar, strAar, strBar,
                        strCar, strDar, correctnum, qnum1, qtype1, qlevelfortxt, qlevel, stadt,qimg1, selectedanswer,int1);
                    listQuestion.Add(question);



                } while (cursor.MoveToNext());



                cursor.Close();
            }
            catch (Exception e)
            {

            }
            db.Close();
            return listQuestion;
        }


        //updatelist100
        public void updateint1(int qnum, int int1)
        {
            // Sets int1 for the rows with the given qnum. GetQuestion100 and getnumfav both select
            // on int1=1, so writing 1 adds a row to both, and any other value removes it.
            String strUpdate = String.Format("update question set int1={0} where qnum={1} ", int1, qnum);

            var db = WritableDatabase;
            // The single statement runs inside a transaction that is marked successful before
            // EndTransaction, so the update is committed; without SetTransactionSuccessful,
            // EndTransaction would roll it back.
            db.BeginTransactionNonExclusive();

            SQLiteStatement stmt = db.CompileStatement(strUpdate);
            stmt.Execute();

            db.SetTransactionSuccessful();
            db.EndTransaction();

            db.Close();
        }


        //取得喜愛值
        public int getint1(int qnum)
        {
            // Returns int1 for the given qnum. It returns 0 when the cursor is null or no row
            // matches, because the first GetInt then throws and is caught; if several rows match,
            // the last one read wins.
            int favnum = 0;


            var db = WritableDatabase;
            try
            {
                // 執行SQL語法查詢
                ICursor c = db.RawQuery(
                    String.Format("SELECT int1 as fff FROM question where qnum={0}    ", qnum),
                    null);

                if (c == null)
                {
                    return 0;
                }


                c.MoveToFirst();
                do
                {
                    favnum = c.GetInt(c.GetColumnIndex("fff"));
                } while (c.MoveToNext());


                c.Close();
            }
            catch (Exception e)
            {

            }


            db.Close();
            return favnum;
        }


        //updateanswered
        public void updateanswered(int qnum, int answerednum)
        {
            // Stores answerednum in selectedanswer for the rows with the given qnum and commits it
            // the same way as updateint1. The readers pass this column through to each Question.
            String strUpdate = String.Format("update question set selectedanswer={0} where qnum={1} ", answerednum, qnum);

            var db = WritableDatabase;
            db.BeginTransactionNonExclusive();

            SQLiteStatement stmt = db.CompileStatement(strUpdate);
            stmt.Execute();

            db.SetTransactionSuccessful();
            db.EndTransaction();

            db.Close();
        }

        //updateselectedanswer
        public void updateanswered()
        {
            // Resets selectedanswer to 0 in every row of question, because the statement has no
            // where clause.
            String strUpdate = "update question set selectedanswer=0 ";

            var db = WritableDatabase;
            db.BeginTransactionNonExclusive();

            SQLiteStatement stmt = db.CompileStatement(strUpdate);
            stmt.Execute();

            db.SetTransactionSuccessful();
            db.EndTransaction();

            db.Close();
        }


        //updatestadt
        public void updatestadt(int std)
        {
            // Writes std into the stadt column of every options1 row; getstadt reads it back from
            // the row with id 1.
            String strUpdate = "update options1 set stadt=" + std + " ";

            var db = WritableDatabase;
            db.BeginTransactionNonExclusive();

            SQLiteStatement stmt = db.CompileStatement(strUpdate);
            stmt.Execute();

            db.SetTransactionSuccessful();
            db.EndTransaction();

            db.Close();
        }


        /// <summary>
        /// Returns the stored stadt number from the options1 row with id 1, or 0 when the cursor is
        /// null or that row is missing.
        /// </summary>
        public int getstadt()
        {
            int numstadt=0;
            var db = WritableDatabase;
            try
            {
                // 執行SQL語法查詢
                ICursor c = db.RawQuery(
                    "SELECT stadt as fff FROM options1 where id=1  ",
                    null);

                if (c == null)
                {
                    return numstadt;
                }


                // With no row, the first GetInt throws, the catch absorbs it, and numstadt keeps
                // its starting 0.
                c.MoveToFirst();
                do
                {
                    numstadt = c.GetInt(c.GetColumnIndex("fff"));
                } while (c.MoveToNext());


                c.Close();
            }
            catch (Exception e)
            {

            }


            db.Close();
            return numstadt;
        }

        /// <summary>
        /// Maps a state name to a number from 1 to 16. Any other text, including a name with
        /// different spelling or spacing, gives 0.
        /// </summary>
        public int getnumstadt(string stadtstr)
        {
            int numstd = 0;

            // String == compares content ordinally, so case and umlauts must match exactly.
            if (stadtstr=="Baden-Württemberg"){

                numstd = 1;
            }
            else
             if (stadtstr == "Bayern")
            {

                numstd = 2;
            }
            else
             if (stadtstr == "Berlin")
            {

                numstd = 3;
            }
            else
             if (stadtstr == "Brandenburg")
            {

                numstd = 4;
            }
            else
            if (stadtstr == "Bremen")
            {

                numstd = 5;
            }
            else
            if (stadtstr == "Hamburg")
            {

                numstd = 6;
            }
            else
            if (stadtstr == "Hessen")
            {

                numstd = 7;
            }
            else
            if (stadtstr == "Mecklenburg-Vorpommern")
            {

                numstd = 8;
            }
            else
            if (stadtstr == "Niedersachsen")
            {

                numstd = 9;
            }
            else
            if (stadtstr == "Nordrhein-Westfalen")
            {

                numstd = 10;
            }
            else
            if (stadtstr == "Rheinland-Pfalz")
            {

                numstd = 11;
            }
            else
            if (stadtstr == "Saarland")
            {

                numstd = 12;
            }
            else
            if (stadtstr == "Sachsen")
            {

                numstd = 13;
            }
            else
            if (stadtstr == "Sachsen-Anhalt")
            {

                numstd = 14;
            }
            else
            if (stadtstr == "Schleswig-Holstein")
            {

                numstd = 15;
            }
            else
            if (stadtstr == "Thüringen")
            {

                numstd = 16;
            }


            // This number is what updatestadt stores and what GetQuestionstadt and GetQuestiontest
            // compare with the stadt column.
            return numstd;
        }

        //取得目前收藏數量
        public int getnumfav()
        {

            // Counts the rows with int1 equal to 1. count() always yields one row, so the loop
            // runs once and a result of 0 means no row is set.
            int numfav = 0;
            var db = WritableDatabase;
            try
            {
                // 執行SQL語法查詢
                ICursor c = db.RawQuery(
                    "SELECT count() as fff FROM question where int1=1  ",
                    null);

                if (c == null)
                {
                    return 0;
                }


                c.MoveToFirst();
                do
                {
                    numfav = c.GetInt(c.GetColumnIndex("fff"));
                } while (c.MoveToNext());


                c.Close();
            }
            catch (Exception e)
            {

            }


            db.Close();
            return numfav;
        }






    }
}
