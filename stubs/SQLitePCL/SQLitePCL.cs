// Stand-in for the SQLitePCL library: only the members that LifeScriptures calls, handed on
// to Mono.Data.Sqlite. A value is read as Mono.Data.Sqlite reads it, by its column's declared
// type where the column has one.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace SQLitePCL
{
    /// <summary>
    /// How a connection opens its file.
    /// </summary>
    public enum SQLiteOpen
    {
        READONLY
    }

    /// <summary>
    /// What a step of a statement found.
    /// </summary>
    public enum SQLiteResult
    {
        ROW,
        DONE
    }

    /// <summary>
    /// A read-only connection to an existing database file; a missing file fails to open.
    /// </summary>
    public class SQLiteConnection : IDisposable
    {
        private SqliteConnection connection;

        public SQLiteConnection(string fileName, SQLiteOpen openFlag)
        {
            // Native SQLite does not follow MONO_IOMAP, so Windows separators are turned into this system's.
            string path = fileName.Replace('\\', Path.DirectorySeparatorChar);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.FailIfMissing = true;
            builder.ReadOnly = true;
            connection = new SqliteConnection(builder.ConnectionString);
            connection.Open();
        }

        /// <summary>
        /// Compiles the query; an unknown table or bad SQL throws here.
        /// </summary>
        public SQLiteStatement Prepare(string sql)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            return new SQLiteStatement(command, command.ExecuteReader());
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    /// <summary>
    /// A prepared query read one row at a time.
    /// </summary>
    public class SQLiteStatement : IDisposable
    {
        private SqliteCommand command;
        private SqliteDataReader reader;

        public SQLiteStatement(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        /// <summary>
        /// Moves to the next row: ROW while there is one, then DONE.
        /// </summary>
        public SQLiteResult Step()
        {
            return reader.Read() ? SQLiteResult.ROW : SQLiteResult.DONE;
        }

        /// <summary>
        /// The value of the current row's column at that position.
        /// </summary>
        public object this[int index]
        {
            get { return reader.GetValue(index); }
        }

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }
    }
}
