// Stand-in for Android (Android.Database, Android.Database.Sqlite): SQLite handed on to Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Android.Content;
using Microsoft.Data.Sqlite;

namespace Android.Database
{
    public interface ICursor
    {
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
        int GetInt(int columnIndex);
        void Close();
    }
}

namespace Android.Database.Sqlite
{
    public enum DatabaseOpenFlags { OpenReadwrite = 0 }

    public abstract class SQLiteOpenHelper
    {
        /// <summary>
        /// All arguments are ignored in this stub, and OnCreate and OnUpgrade are never called;
        /// Android's helper uses name and version to create or upgrade the database on first open.
        /// </summary>
        protected SQLiteOpenHelper(Context context, string name, SQLiteDatabase.ICursorFactory factory, int version) { }

        // The app overrides this with its own copy of the database; the stand-in opens none of its own.
        public virtual SQLiteDatabase WritableDatabase => throw new NotSupportedException("no database of the helper's own");

        public abstract void OnCreate(SQLiteDatabase db);

        public abstract void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion);
    }

    public class SQLiteDatabase
    {
        public interface ICursorFactory
        {
        }

        private readonly SqliteConnection connection;
        private SqliteTransaction transaction;
        private bool successful;

        private SQLiteDatabase(SqliteConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// factory and flags are ignored and the file always opens read-write; Android honours the
        /// flags, such as read-only.
        /// </summary>
        public static SQLiteDatabase OpenDatabase(string path, ICursorFactory factory, DatabaseOpenFlags flags)
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = path,
                Mode = SqliteOpenMode.ReadWrite,
                Pooling = false,
            }.ToString());
            connection.Open();
            return new SQLiteDatabase(connection);
        }

        internal SqliteCommand Command(string sql)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.Transaction = transaction;
            return command;
        }

        public void ExecSQL(string sql) => Command(sql).ExecuteNonQuery();

        // Binds each ? by position, as text, as Android does (Microsoft.Data.Sqlite binds only named parameters).
        public ICursor RawQuery(string sql, string[] selectionArgs)
        {
            var named = new StringBuilder();
            int n = 0;
            bool quoted = false;
            foreach (char c in sql)
            {
                if (c == '\'')
                    quoted = !quoted;
                named.Append(c == '?' && !quoted ? "$" + ++n : c.ToString());
            }
            var command = Command(named.ToString());
            for (int i = 0; i < n; i++)
                command.Parameters.AddWithValue("$" + (i + 1), selectionArgs[i]);
            using var reader = command.ExecuteReader();
            return new Cursor(reader);
        }

        public void BeginTransactionNonExclusive()
        {
            transaction = connection.BeginTransaction(deferred: false);
            successful = false;
        }

        public SQLiteStatement CompileStatement(string sql) => new SQLiteStatement(this, sql);

        public void SetTransactionSuccessful() => successful = true;

        public void EndTransaction()
        {
            if (successful)
                transaction.Commit();
            else
                transaction.Rollback();
            transaction = null;
        }

        public void Close() => connection.Close();
    }

    public class SQLiteStatement
    {
        private readonly SQLiteDatabase db;
        private readonly string sql;

        internal SQLiteStatement(SQLiteDatabase db, string sql)
        {
            this.db = db;
            this.sql = sql;
        }

        /// <summary>
        /// The SQL is first parsed here, at each Execute; Android compiles it in CompileStatement,
        /// so bad SQL fails there.
        /// </summary>
        public void Execute() => db.Command(sql).ExecuteNonQuery();
    }

    // The rows are read in when the query runs; reading off a row throws, as Android's
    // CursorIndexOutOfBoundsException, and NULL reads as null or 0.
    internal sealed class Cursor : ICursor
    {
        private readonly List<string> columns = new List<string>();
        private readonly List<object[]> rows = new List<object[]>();
        private int position = -1;

        internal Cursor(SqliteDataReader reader)
        {
            for (int i = 0; i < reader.FieldCount; i++)
                columns.Add(reader.GetName(i));
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        }

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        public bool MoveToNext()
        {
            position = Math.Min(position + 1, rows.Count);
            return position < rows.Count;
        }

        public int GetColumnIndex(string columnName) => columns.IndexOf(columnName);

        private object Value(int columnIndex)
        {
            if (position < 0 || position >= rows.Count)
                throw new IndexOutOfRangeException($"Index {position} requested, with a size of {rows.Count}");
            var value = rows[position][columnIndex];
            return value is DBNull ? null : value;
        }

        public string GetString(int columnIndex) =>
            Value(columnIndex) is object value ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;

        public int GetInt(int columnIndex)
        {
            var value = Value(columnIndex);
            return value is string text ? (int.TryParse(text, out int number) ? number : 0) : Convert.ToInt32(value);
        }

        /// <summary>
        /// Does nothing here, as all rows were copied in when the query ran.
        /// </summary>
        public void Close() { }
    }
}
