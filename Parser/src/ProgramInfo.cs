/*
 * Static settings shared across the whole program; SetProjectInfo writes the project name and
 * version here from its text boxes.
 */
namespace Parser
{
    public static class ProgramInfo
    {
        /// <summary>
        /// Utilities uses this as the prefix of every output file name it writes.
        /// </summary>
        public static string filename { get; set; }
        public static string projectName { get; set; }
        public static string projectVersion { get; set; }
        public static string description { get; set; }
        public static string selectedDatabaseFile { get; set; }
        public static bool databaseSelected { get; set; }
        public static int userID { get; set; }
        public static string connectionString { get; set; }
        public static string databaseType { get; set; }

        //stuff for renaming
        public static TreeNodeInformation clickedTreeNodeInformation { get; set; }
        public static ToolStripMenuInformation clickedToolStripMenuInformation { get; set; }

        public static void isDatabaseSelected()
        {

        }
    }
}
