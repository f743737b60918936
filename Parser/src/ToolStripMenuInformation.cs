using System;


namespace Parser {
    /*
     * Information class used for the context menu strip
     * displayed after a right click on a node in the tree.
     * The information includes which node has been clicked,
     * its path and optionally the comparison type.
     */

    public class ToolStripMenuInformation {
        /// <summary>
        /// The -1 ids and "N/A" path show that no tree node has been chosen yet.
        /// </summary>
        public int projectId { get; set; }
        public String fullPath { get; set; }
        public int compareProjectId { get; set; } 
        public bool compareSingle { get; set; }
        /// <summary>
        /// Empty until a comparison type is chosen.
        /// </summary>
        public String compareTypes { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public CompareComponentInformation compareComponentInformation { get; set; }

        public ToolStripMenuInformation() {
            projectId = -1;
            fullPath = "N/A";
            compareProjectId = -1;
            compareSingle = false;
            compareTypes = "";
        }

    }
}
