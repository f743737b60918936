/*
 * Holds a link's id and its source and target node database ids.
 */
namespace Parser
{
    public class RepresentativeLink {
        public int linkID { get; set; }
        public int sourceDatabaseID { get; set; }
        public int targetDatabaseID { get; set; }
    }
}
