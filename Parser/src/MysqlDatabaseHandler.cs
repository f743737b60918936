/*
 * Runs SQL against a MySQL server through MySql.Data for the DatabaseHandler base, with every call
 * sharing one connection. Callers set the connection string with connect and open the connection
 * with openDatabaseConnection before non-query statements. They then read fill results from the
 * inherited dataSet. Parameterised calls turn each '?' placeholder into a numbered name, so
 * callers write the same '?' style as with the OleDb handler.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace Parser
{
    public class MysqlDatabaseHandler : DatabaseHandler
    {
        private MySqlConnection connection;
        private MySqlCommand cmd;

        public MysqlDatabaseHandler() : base()
        {
            connection = new MySqlConnection();
            cmd = new MySqlCommand();
        }

        /// <summary>
        /// A failed test shows its error, as the Access handler does.
        /// </summary>
        public override void connect(string connectionStr)
        {
            connection.ConnectionString = connectionStr;

            // Opening and closing at once only tests the string, and the connection is left
            // closed. Only MySqlException is caught here.
            try
            {
                connection.Open();
                connection.Close();
                Console.Write("Connected");

            }
            catch (MySqlException e)
            {
                MessageBox.Show(e.Message);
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
            // ExecuteNonQuery needs an open connection. MySQL errors are shown in a message box
            // and not rethrown.
            try
            {
                cmd = connection.CreateCommand();
                cmd.CommandText = query;
                cmd.ExecuteNonQuery();
            }
            catch (MySqlException e)
            {
                MessageBox.Show(e.Message);
            }

        }

        public override void query(string query, params object[] values)
        {
            // Nothing is caught here, so errors reach the caller.
            cmd = parameterisedCommand(query, values);
            cmd.ExecuteNonQuery();
        }

        public override void queryAndFillDataset(string query, params object[] values)
        {
            dataSet.Clear();
            // The table collection is cleared as well, so this result becomes Tables[0].
            dataSet.Tables.Clear();
            new MySqlDataAdapter(parameterisedCommand(query, values)).Fill(dataSet);
        }

        /// <summary>
        /// MySQL names its parameters, so the n-th '?' becomes @pn.
        /// </summary>
        private MySqlCommand parameterisedCommand(string query, object[] values)
        {
            // The lambda captures index, which grows once per match from left to right. For
            // example, WHERE a = ? AND b = ? becomes WHERE a = @p0 AND b = @p1, and values[0]
            // binds to @p0. The number of '?' marks must equal values.Length for every name to get
            // a value.
            int index = 0;
            MySqlCommand command = new MySqlCommand(Regex.Replace(query, @"\?", match => "@p" + index++), connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }

        public override void openDatabaseConnection()
        {
            // Checking the state first avoids the exception Open throws on a connection that is
            // already open.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }

        public override void queryAndFillDataset(string query)
        {
            dataSet.Clear();

            MySqlDataAdapter adapter = new MySqlDataAdapter(query, connection);
            adapter.SelectCommand.CommandType = CommandType.Text;
            // AddWithKey also adds the result's primary-key information to the table schema when
            // the table is created.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            adapter.Fill(dataSet);
        }

        public override int getLastIdFromTable(string tableName)
        {
            // Every row is fetched, ordered by ID descending, so the first row carries the highest
            // ID. The table name goes into the SQL text as given.
            string query = String.Format("SELECT * FROM {0} ORDER BY {0}.ID DESC;", tableName);
            queryAndFillDataset(query);

            DataTable dataTable = dataSet.Tables[0];
            EnumerableRowCollection<DataRow> tops = dataTable.AsEnumerable().Select(top => top);
            // An empty result returns 0. For example, IDs 2, 9 and 4 come back as 9, 4, 2, and 9
            // is returned.
            if(tops.Count() == 0)
            {
                return 0;
            }

            int topId = Convert.ToInt32(tops.ElementAt(0)["ID"].ToString());
            return topId;
        }


        public override bool isValidConnection()
        {
        
            // Any exception gives false after the message box. On success the connection is left
            // closed.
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
    }

}
