using System;

namespace Parser
{
    /*
     * The node can be either a results of a comparison.
     */
    public class CompareNode
    {
        /// <summary>
        /// Set to -1 by the constructor until a node row from the database is assigned.
        /// </summary>
        public int databaseId { get; set; }
        public bool different { get; set; }
        public String fullPath { get; set; }
        public String label { get; set; }

        /// <summary>
        /// Defaults mark a node not yet loaded and give the grid empty text instead of null.
        /// </summary>
        public CompareNode()
        {
            databaseId = -1;
            different = false;
            fullPath = "";
            label = "";
        }
    }
}
