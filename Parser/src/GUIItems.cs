/*
 * Holds shared references to the main window's menu items, project tree view and log box. Every
 * method here uses these references directly, so each must be assigned before it is called. The
 * enable and disable methods set menu Enabled flags for the logged-in and logged-out states.
 * updateTreeView rebuilds the tree from the database as one "Projects" root with a child node for
 * each distinct project name owned by ProgramInfo.userID.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Parser
{
    public static class GUIItems
    {
        public static ToolStripMenuItem loginMenu { get; set; }
        public static ToolStripMenuItem projectsMenu { get; set; }
        public static ToolStripMenuItem databaseSettingsMenu { get; set; }
        public static ToolStripMenuItem userSettingsMenu { get; set; }
        public static ToolStripMenuItem fileMenu { get; set; }
        public static ToolStripMenuItem registerMenu { get; set; }

        public static TreeView projectsTreeView { get; set; }

        public static RichTextBox logTextBox { get; set; }

        public static void enableUserSpecificMenus()
        {
            userSettingsMenu.Enabled = true;
        }

        public static void enableLoginMenu()
        {
            userSettingsMenu.Enabled = true;
            fileMenu.Enabled = true;
            projectsMenu.Enabled = true;        
        }

        public static void disableUserAccountOperations()
        {
            loginMenu.Enabled = false;
            registerMenu.Enabled = false;
            databaseSettingsMenu.Enabled = false;
        }

        /// <summary>
        /// Reverses disableUserAccountOperations, disables the file menu and empties the project
        /// tree.
        /// </summary>
        public static void guiLogout()
        {
            loginMenu.Enabled = true;
            registerMenu.Enabled = true;
            fileMenu.Enabled = false;
            databaseSettingsMenu.Enabled = true;
            projectsTreeView.Nodes.Clear();
        }

        /// <summary>
        /// The nodes are cleared first, so getRootOfTreeView returns null here and the root is
        /// always recreated. The project names come from Tables[0] of the handler's dataSet after
        /// queryAndFillDataset fills it.
        /// </summary>
        public static void updateTreeView()
        {
            projectsTreeView.Nodes.Clear();
            TreeNode rootNode = getRootOfTreeView();
            if (rootNode == null)
            {
                TreeNode projectRoot = new TreeNode();
                TreeNodeInformation projectRootInformation = new TreeNodeInformation();
                projectRootInformation.isRoot = true;
                projectRootInformation.itemType = "root";
                projectRoot.Tag = projectRootInformation;
                projectRoot.Text = "Projects";
                projectsTreeView.Nodes.Add(projectRoot);
                rootNode = getRootOfTreeView();
            }
            string projectQuery = string.Format("SELECT DISTINCT Project.Name From Project WHERE Project.UserID={0}", ProgramInfo.userID);
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(projectQuery);
            DataTable projectTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
            EnumerableRowCollection<DataRow> query = from project in projectTable.AsEnumerable()
                                                     select project;
            foreach (DataRow item in query)
            {
                TreeNode newProjectNode = new TreeNode();
                TreeNodeInformation newProjectNodeInformation = new TreeNodeInformation();
                newProjectNode.Tag = newProjectNodeInformation;
                newProjectNodeInformation.itemType = "Project";
                newProjectNode.Text = item["Name"].ToString();

                // Each project node gets one placeholder child titled Temp and flagged isDummy.
                // Because the node has a child, the tree view draws it as expandable.
                TreeNode dummy = new TreeNode();
                dummy.Text = "Temp";
                TreeNodeInformation dummyInfor = new TreeNodeInformation();
                dummyInfor.isDummy = true;
                dummy.Tag = dummyInfor;
                newProjectNode.Nodes.Add(dummy);
                rootNode.Nodes.Add(newProjectNode);
            }
        }

        /// <summary>
        /// Returns the first top-level node, which is treated as the root, or null when the tree is
        /// empty.
        /// </summary>
        private static TreeNode getRootOfTreeView()
        {
            if (projectsTreeView.Nodes.Count != 0)
            {
                return projectsTreeView.Nodes[0];
            }
            return null;
        }
    }
}
