// Stand-in for the Access database engine (ACE OLE DB provider), which cannot be had here, and for
// Mono's System.Data.OleDb, which throws NotImplementedException. Only the members the code calls,
// declared internal and compiled as source into each assembly that uses them, handing the work to
// SQLite through Mono.Data.Sqlite: the "Access file" is an SQLite file at the same path.
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbException : Exception
    {
        public OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    internal class OleDbConnection
    {
        internal SqliteConnection sqlite;

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return sqlite == null ? ConnectionState.Closed : sqlite.State; }
        }

        public void Open()
        {
            // Data Source= with '\' turned into '/'; a missing file is refused, as Access does.
            string path = Regex.Match(ConnectionString ?? "", @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Replace('\\', '/');
            if (!File.Exists(path))
            {
                throw new OleDbException("Could not find file '" + path + "'.", null);
            }
            sqlite = new SqliteConnection("Data Source=" + path);
            try
            {
                sqlite.Open();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        public void Close()
        {
            if (sqlite != null)
            {
                sqlite.Close();
            }
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(null, this);
        }
    }

    internal class OleDbParameterCollection
    {
        internal readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        /// <summary>OLE DB parameters are positional ('?'), so the name is not used.</summary>
        public void AddWithValue(string name, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    internal class OleDbCommand
    {
        private readonly SqliteCommand command = new SqliteCommand();
        private readonly OleDbConnection connection;

        public OleDbCommand() { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return new OleDbParameterCollection(command); }
        }

        public int ExecuteNonQuery()
        {
            try
            {
                return ToSqlite().ExecuteNonQuery();
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }

        internal SqliteCommand ToSqlite()
        {
            // SELECT TOP n ... is the one piece of Access SQL in the code that SQLite lacks.
            command.CommandText = Regex.Replace(CommandText, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)\s*;?\s*$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            command.Connection = connection.sqlite;
            return command;
        }
    }

    internal class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand command)
        {
            this.command = command;
        }

        public int Fill(DataSet dataSet)
        {
            try
            {
                return new SqliteDataAdapter(command.ToSqlite()).Fill(dataSet);
            }
            catch (SqliteException e)
            {
                throw new OleDbException(e.Message, e);
            }
        }
    }
}
