/*
 * Keeps one lazily created instance that wraps a single OleDbConnection to the database file at
 * FilePath. Callers set FilePath, call Open, run statements through the ExecuteSQL overloads and
 * finally call Close. Every overload builds its command with CreateCommand on that shared
 * connection. Queries fill a caller's DataSet through a data adapter, and other statements run as
 * non-queries.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace SYVEZA.DbHandler
{
    /// <summary>
    /// The one shared connection to the Access file at FilePath: callers open it, run their SQL and
    /// close it. Every call returns false instead of throwing.
    /// </summary>
    public class MsAccess
    {
        /// <summary>
        /// Created on the first GetInstance call and reused by every later one, so all callers
        /// share FilePath and the connection.
        /// </summary>
        private static MsAccess Instance;
        private OleDbConnection m_Connection = new OleDbConnection();

        public string FilePath { get; set; }

        private MsAccess()
        {
        }

        static public MsAccess GetInstance()
        {
            if (Instance == null)
            {
                Instance = new MsAccess();
            }
            return Instance;
        }

        public bool Open()
        {
            bool bResult = true;
            try
            {
                // Closing first lets Open be called again, for example after FilePath changes,
                // because the connection string can only be changed while the connection is
                // closed.
                Close();
                m_Connection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FilePath;
                m_Connection.Open();
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        public void Close()
        {
            if (m_Connection.State != ConnectionState.Closed)
            {
                m_Connection.Close();
            }
        }

        public bool ExecuteSQL(string strSQL, ref DataSet dsResult)
        {
            bool bResult = true;
            try
            {
                // The query's rows land in dsResult, and no parameters are bound.
                new OleDbDataAdapter(CreateCommand(strSQL, new object[0])).Fill(dsResult);
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        public bool ExecuteSQL(string strSQL)
        {
            return ExecuteSQL(strSQL, new object[0]);
        }

        /// <summary>
        /// arrParameters fill the SQL's '?' marks in order.
        /// </summary>
        public bool ExecuteSQL(string strSQL, object[] arrParameters)
        {
            bool bResult = true;
            try
            {
                CreateCommand(strSQL, arrParameters).ExecuteNonQuery();
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        private OleDbCommand CreateCommand(string strSQL, object[] arrParameters)
        {
            OleDbCommand cmd = new OleDbCommand(strSQL, m_Connection);
            foreach (object oValue in arrParameters)
            {
                // Parameters are bound by position, so every one gets the same name.
                cmd.Parameters.AddWithValue("?", oValue);
            }
            return cmd;
        }
    }
}
