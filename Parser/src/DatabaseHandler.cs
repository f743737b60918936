/*
 * Declares what each database back end must provide: opening and closing a connection, running
 * queries with or without parameters, loading results into the shared dataSet, reading a table's
 * last id and checking the connection.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace Parser
{
    public abstract class DatabaseHandler
    {
        public string connectionString;
        public DataSet dataSet { get; set; }

        public DatabaseHandler()
        {
            dataSet = new DataSet();
            // Constraint checking is off so filled query results load without constraint errors.
            dataSet.EnforceConstraints = false;
        }

        public abstract void openDatabaseConnection();
        public abstract void closeDatabaseConnection();
        public abstract void query(String query);
        public abstract void queryAndFillDataset(String query);
        /// <summary>
        /// values fill the query's '?' marks in order.
        /// </summary>
        public abstract void query(String query, params object[] values);
        public abstract void queryAndFillDataset(String query, params object[] values);
        public abstract void connect(String query);
        public abstract int getLastIdFromTable(String tableName);
        abstract public bool isValidConnection();
    }
}
