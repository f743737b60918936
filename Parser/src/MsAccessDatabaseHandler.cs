/*
 * Runs SQL through OleDb for the DatabaseHandler base, with every call sharing one connection.
 * connect stores the connection string and test-opens it. Non-query statements need
 * openDatabaseConnection first. Each dataset fill empties the inherited dataSet, so Tables[0]
 * holds the latest result. getLastIdFromTable builds on queryAndFillDataset and reads that first
 * table.
 */
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System;
using System.Linq;

namespace Parser
{
    public class MsAccessDatabaseHandler : DatabaseHandler
    {
        private OleDbConnection connection;
        private OleDbCommand cmd;
        private string connectionString;

        public MsAccessDatabaseHandler() : base()
        {
            connection = new OleDbConnection();
            cmd = new OleDbCommand();
        }

        public override void connect(string connectionStr)
        {
            connection.ConnectionString = connectionStr;

            // Opening and closing at once only tests the connection string, and the connection is
            // left closed. Only OleDbException is caught, so other exception types reach the
            // caller.
            try
            {
                connection.Open();
                connection.Close();
                Console.Write("Connected");

            }
            catch (OleDbException e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public override bool isValidConnection()
        {
            // Unlike connect, any exception is caught here and becomes false after the message
            // box. Success leaves the connection closed.
            try
            {
                connection.Open();
                connection.Close();
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        public override void closeDatabaseConnection()
        {
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
        }

        public override void query(string query)
        {
            Console.WriteLine("The Query was : " + query);

            // ExecuteNonQuery needs an open connection, so openDatabaseConnection must come first.
            // OleDb errors are shown in a message box and not rethrown, so the caller gets no
            // exception.
            try
            {
                cmd = connection.CreateCommand();
                cmd.CommandText = query;
                cmd.ExecuteNonQuery();
            }
            catch (OleDbException e)
            {
                Console.WriteLine("Error with the top query ");
                MessageBox.Show(e.Message);
            }
        }

        public override void query(string query, params object[] values)
        {
            // Unlike the single-argument overload, nothing is caught here, so database errors
            // propagate to the caller.
            cmd = parameterisedCommand(query, values);
            cmd.ExecuteNonQuery();
        }

        public override void queryAndFillDataset(string query, params object[] values)
        {
            // Clearing both rows and the table collection makes the fill create a fresh Tables[0]
            // with this query's columns.
            dataSet.Clear();
            dataSet.Tables.Clear();
            // Fill opens the connection itself if it is closed, and afterwards restores that
            // state.
            new OleDbDataAdapter(parameterisedCommand(query, values)).Fill(dataSet);
        }

        private OleDbCommand parameterisedCommand(string query, object[] values)
        {
            // OleDb binds parameters by position, so the n-th value fills the n-th '?' whatever
            // the parameter names are. A null is sent as DBNull.Value, because ADO.NET treats a
            // null parameter value as missing rather than as SQL NULL.
            OleDbCommand command = new OleDbCommand(query, connection);
            foreach (object value in values)
            {
                command.Parameters.AddWithValue("?", value ?? DBNull.Value);
            }
            return command;
        }

        public override void openDatabaseConnection()
        {
            // Checking the state first avoids the exception Open throws on a connection that is
            // already open.
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }
        }

        public override void queryAndFillDataset(string query)
        {
            dataSet.Clear();
            if (dataSet.Tables != null)
            {
                dataSet.Tables.Clear();
            }

            cmd = new OleDbCommand(query, connection);
            OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd);
            dataAdapter.Fill(dataSet);
        }


        public override int getLastIdFromTable(string tableName)
        {
            // The table name is pasted into the SQL text, so it must be a plain table name that
            // has an ID column.
            string selectTopQuery = String.Format("SELECT Top 1 {0}.ID FROM {0} ORDER BY {0}.ID DESC;", tableName);
            queryAndFillDataset(selectTopQuery);

            DataTable dataTable = dataSet.Tables[0];
            EnumerableRowCollection<DataRow> tops = dataTable.AsEnumerable().Select(top => top);
            // An empty table gives no row and returns 0. Otherwise the single row holds the
            // highest ID: with IDs 3, 7 and 5 it returns 7.
            if (tops.Count() == 0)
            {
                return 0;
            }

            int topId = Convert.ToInt32(tops.ElementAt(0)["ID"].ToString());
            return topId;
        }

    }
}
