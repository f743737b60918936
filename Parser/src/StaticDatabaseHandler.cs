/*
 * Holds one shared DatabaseHandler; setMsAccessAsDatabase replaces it with a new
 * MsAccessDatabaseHandler.
 */
namespace Parser
{
    public static class StaticDatabaseHandler
    {
        public static DatabaseHandler databaseHandler { get; set; }


        public static void setMsAccessAsDatabase()
        {
            databaseHandler = new MsAccessDatabaseHandler();
        }
    }
}
