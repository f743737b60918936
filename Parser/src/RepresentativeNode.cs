using System;

namespace Parser
{
    /// <summary>
    /// Uses the same processed as the DatabaseNodeRow but can contain additional fields.
    /// DatabaseNodeRow only contains necessary fields and all of them.
    /// </summary>
    public class RepresentativeNode
    {
        /// <summary>
        /// Set separately from databaseID and not checked against it.
        /// </summary>
        public String fullPath { get; set; }
        public int databaseID { get; set; } //The primary key in the database
        /// <summary>
        /// Private with no member that reads or writes it, so it is never set.
        /// </summary>
        private String id { get; set; } //The id which identifies the node uniquely in the formal repreentation
    }
}
