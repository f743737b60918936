namespace Parser
{
    /// <summary>
    /// Plain data holder; the ints default to 0 and category to null.
    /// </summary>
    public class Link
    {

        // source and target being the connected nodes via databaseID
        public int sourceDatabaseId;
        public int targetDatabaseId;
        public string category;
    }
}
