/*
 * Exercises the project tree, the load form, the node grids and the version comparison through the
 * menuScreen event handlers, once per database engine for the theories. Each test first builds two
 * stored versions with TwoVersions. It then walks the tree by calling the expand handler itself,
 * because the tree is never shown or clicked. Double-clicks and compares open new tabs, which
 * LastTab wraps so their grids can be read. Rows checks the database afterwards through the
 * application's own static handler.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Parser;
using Xunit;

namespace SYVEZA.Tests
{
    /// <summary>
    /// Loading, browsing, showing, comparing and deleting the versions 1.0 (Shop.dgml) and 2.0
    /// (Shop2.dgml: without Item.Price, with Cache, Cache.Get and the call Save -> Get) of Shop.
    /// </summary>
    public partial class ParserTests
    {
        /// <summary>
        /// Version 1.0 is created first, so it gets project ID 1 and node IDs 1 to 17; 2.0 follows
        /// with PID 2 and nodes from 18. The ID bounds in the delete tests rely on this.
        /// </summary>
        private FormDriver TwoVersions(string strEngine)
        {
            // Logs in on a fresh database, so the tree holds only the projects created here.
            FormDriver menu = Login(strEngine);
            CreateProject(menu, "Shop", "1.0", "Shop.dgml");
            CreateProject(menu, "Shop", "2.0", "Shop2.dgml");
            return menu;
        }

        /// <summary>Version 9.9 of another user's project named Shop.</summary>
        private static void OtherUsersShop()
        {
            // The connection is opened and closed around the single query because the handler is
            // shared and left closed by the other helpers. The row goes straight into the table
            // with UserID 2, which is not the logged-in user (ID 1), so only the UI filter can
            // keep it out of the tree and the compare menu.
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.query("INSERT INTO Project (ID, Name, Version, Description, UserID) VALUES (?, ?, ?, ?, ?)", 3, "Shop", "9.9", "theirs", 2);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }

        /// <summary>
        /// Nothing fires AfterExpand on a hidden tree, so the handler is called with the node to
        /// make the form add its children. The node is returned so calls can be nested.
        /// </summary>
        private static TreeNode Expand(FormDriver menu, TreeNode node)
        {
            menu.Click("projectsTreeView_AfterExpand", null, new TreeViewEventArgs(node));
            return node;
        }

        private static TreeNode Child(TreeNode node, string strText)
        {
            // Single throws when no child or more than one child has the text, so a missing or
            // duplicated tree entry fails the test here.
            return node.Nodes.Cast<TreeNode>().Single(child => child.Text == strText);
        }

        private static string[] Texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(child => child.Text).ToArray();
        }

        /// <summary>
        /// Nodes[0] is the "Projects" root and its first child is the only project, Shop. Expanding
        /// that project lists its versions, and the one with the given text is returned unexpanded.
        /// </summary>
        private static TreeNode Version(FormDriver menu, string strVersion)
        {
            return Child(Expand(menu, menu.Get<TreeView>("projectsTreeView").Nodes[0].Nodes[0]), strVersion);
        }

        private static string[] Column(DataGridView grid, int iColumn)
        {
            // Rows with no value in that column are skipped, so an empty row at the end of a grid
            // does not add to counts such as the 17 nodes below.
            return grid.Rows.Cast<DataGridViewRow>().Where(row => row.Cells[iColumn].Value != null).Select(row => row.Cells[iColumn].Value.ToString()).ToArray();
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void LoadProjectListsTheTickedKindsAndDeletes(string strEngine)
        {
            FormDriver menu = TwoVersions(strEngine);
            // Opening the load form adds it as the newest tab.
            menu.Click("loadProjectToolStripMenuItem_Click");
            FormDriver load = LastTab(menu);
            load.Get<ComboBox>("projectNameCombobox").SelectedItem = "Shop";
            load.Get<ComboBox>("projectVersionCombobox").SelectedItem = "1.0";
            load.Click("loadProjectsButton_Click");
            CheckedListBox kinds = load.Get<CheckedListBox>("typeCheckBoxes");
            // Class is ticked and then unticked, so only the Method and Interface sections are
            // expected, in the order they were ticked. Empty separator lines are dropped before
            // the comparison.
            kinds.SetItemChecked(kinds.Items.IndexOf("Class"), true);
            kinds.SetItemChecked(kinds.Items.IndexOf("Method"), true);
            kinds.SetItemChecked(kinds.Items.IndexOf("Class"), false);
            kinds.SetItemChecked(kinds.Items.IndexOf("Interface"), true);
            Assert.Equal(new[] { "////////////////Method/////////////", "Add", "Save", "////////////////Interface/////////////", "IRepo" },
                load.Get<TextBoxBase>("displayTextBox").Lines.Where(line => line != ""));

            // Deleting the loaded 1.0 must leave 2.0 and remove every row tied to the first
            // version. The node bounds follow from its 17 nodes taking IDs 1 to 17.
            load.Click("deleteProjectButton_Click");
            Assert.Equal(new[] { "2.0" }, Rows("SELECT Version FROM Project").Rows.Cast<DataRow>().Select(dr => dr[0]));
            foreach (string strTable in new[] { "Node WHERE PID=1", "Link WHERE PID=1", "Type WHERE NodeID<18", "Member WHERE NodeID<18", "LinkCategory WHERE LinkID<19" })
            {
                Assert.Equal(0L, System.Convert.ToInt64(Rows("SELECT COUNT(*) FROM " + strTable).Rows[0][0]));
            }
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void TreeExpandsThroughHAndN(string strEngine)
        {
            FormDriver menu = TwoVersions(strEngine);
            // Inserted after both versions exist and before the project is expanded, so its 9.9
            // would appear among the versions if the tree did not filter by user.
            OtherUsersShop();
            Assert.Equal(new[] { "1.0", "2.0" }, Texts(Expand(menu, menu.Get<TreeView>("projectsTreeView").Nodes[0].Nodes[0])));
            TreeNode version = Version(menu, "1.0");
            Assert.Equal(new[] { "H", "N" }, Texts(version));
            // Under H the tree is a hierarchy: Assemblies, then an assembly, then its Namespaces.
            // Under N each kind is listed flat for the whole version.
            TreeNode assemblies = Expand(menu, Child(Expand(menu, Child(version, "H")), "Assemblies"));
            Assert.Equal(new[] { "Shop.dll", "Data.dll", "mscorlib.dll" }, Texts(assemblies));
            Assert.Equal(new[] { "Shop" }, Texts(Expand(menu, Child(Expand(menu, Child(assemblies, "Shop.dll")), "Namespaces"))));

            TreeNode n = Expand(menu, Child(version, "N"));
            Assert.Equal(new[] { "Assemblies", "Namespaces", "Types", "Node" }, Texts(n));
            Assert.Equal(new[] { "Shop.dll", "Data.dll", "mscorlib.dll" }, Texts(Expand(menu, Child(n, "Assemblies"))));
            Assert.Equal(new[] { "Shop", "Data", "System" }, Texts(Expand(menu, Child(n, "Namespaces"))));
            Assert.Equal(new[] { "Cart", "Item", "Repo", "IRepo", "Object" }, Texts(Expand(menu, Child(n, "Types"))));
        }

        private static FormDriver DoubleClick(FormDriver menu, TreeNode node)
        {
            // A double-click is simulated with a left button and two clicks. The form shows the
            // result in a new tab, which is returned.
            menu.Click("projectsTreeView_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
            return LastTab(menu);
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void DoubleClickShowsNodesAndTheirLinks(string strEngine)
        {
            FormDriver menu = TwoVersions(strEngine);
            TreeNode version = Version(menu, "1.0");
            TreeNode assemblies = Expand(menu, Child(Expand(menu, Child(version, "H")), "Assemblies"));
            TreeNode n = Expand(menu, Child(version, "N"));
            // Column 1 of the nodes grid holds the labels. Double-clicking the Assemblies folder
            // lists all three assemblies, mscorlib.dll included.
            Assert.Equal(new[] { "Shop.dll", "Data.dll", "mscorlib.dll" }, Column(DoubleClick(menu, assemblies).Get<DataGridView>("nodesGridView"), 1));
            Assert.Equal(new[] { "Shop" }, Column(DoubleClick(menu, Child(assemblies, "Shop.dll")).Get<DataGridView>("nodesGridView"), 1));
            FormDriver members = DoubleClick(menu, Child(Expand(menu, Child(n, "Types")), "Cart"));
            Assert.Equal(new[] { "Add", "items", "Total" }, Column(members.Get<DataGridView>("nodesGridView"), 1));
            // Each links row is read as source, target and category joined by spaces.
            Assert.Contains("Add Save Calls", members.Get<DataGridView>("linksGridView").Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value + " " + row.Cells[1].Value + " " + row.Cells[2].Value));

            FormDriver all = DoubleClick(menu, Child(n, "Node"));
            DataGridView nodes = all.Get<DataGridView>("nodesGridView");
            // The Node entry lists every node of version 1.0, and CreateProjectParsesTheCodeMap
            // counts 17 for it.
            Assert.Equal(17, Column(nodes, 1).Length);
            nodes.ClearSelection();
            // Selecting only the Repo row limits the links grid to Repo's links. Repo to IRepo
            // must then show, while Add to Item, which does not touch Repo, must not.
            nodes.Rows[Column(nodes, 1).ToList().IndexOf("Repo")].Selected = true;
            Assert.Contains("Repo IRepo Implements", all.Get<DataGridView>("linksGridView").Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value + " " + row.Cells[1].Value + " " + row.Cells[2].Value));
            Assert.DoesNotContain("Add Item Calls", all.Get<DataGridView>("linksGridView").Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value + " " + row.Cells[1].Value + " " + row.Cells[2].Value));
        }

        /// <summary>Right-click > Compare > the other version.</summary>
        private static FormDriver Compare(FormDriver menu, TreeNode node)
        {
            // The compare items act on the selected tree node, so it is set before the drop-down
            // is filled.
            menu.Get<TreeView>("projectsTreeView").SelectedNode = node;
            // Opening the drop-down fills it with the other versions, and the item for 2.0 is then
            // clicked.
            menu.Click("compareToolStripMenuItem_DropDownOpened");
            ToolStripMenuItem compare = menu.Get<ToolStripMenuItem>("compareToolStripMenuItem");
            ToolStripItem other = compare.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "2.0");
            // Run under CloseMessageBoxes so that a message shown during the compare cannot block
            // the test.
            FormDriver.CloseMessageBoxes(() => other.PerformClick());
            return LastTab(menu);
        }

        private static string[] Marked(DataGridView grid)
        {
            // A row counts as marked when the row style or any one of its cells has a yellow
            // background.
            return grid.Rows.Cast<DataGridViewRow>().Where(row => row.DefaultCellStyle.BackColor == Color.Yellow || row.Cells.Cast<DataGridViewCell>().Any(cell => cell.Style.BackColor == Color.Yellow))
                .Select(row => row.Cells[1].Value + "").ToArray();
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void CompareShowsBothVersionsWithTheDifferences(string strEngine)
        {
            FormDriver menu = TwoVersions(strEngine);
            TreeNode n = Expand(menu, Child(Version(menu, "1.0"), "N"));
            FormDriver single = Compare(menu, Child(Expand(menu, Child(n, "Namespaces")), "Data"));
            Assert.Contains("Repo", Column(single.Get<DataGridView>("nodesGridViewL"), 1));
            // Cache exists only in 2.0. It is searched on both sides, so this check does not
            // depend on which grid shows which version.
            Assert.Contains("Cache", Column(single.Get<DataGridView>("nodesGridViewR"), 1).Concat(Column(single.Get<DataGridView>("nodesGridViewL"), 1)));

            OtherUsersShop();
            FormDriver types = Compare(menu, Child(n, "Types"));
            Assert.DoesNotContain("9.9", menu.Get<ToolStripMenuItem>("compareToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
            string[] arrLeft = Column(types.Get<DataGridView>("nodesGridViewL"), 1), arrRight = Column(types.Get<DataGridView>("nodesGridViewR"), 1);
            // Every type of 1.0 has to appear on the left, whether or not the right grid also
            // lists it.
            Assert.Equal(new[] { "Cart", "Item", "Repo", "IRepo", "Object" }.OrderBy(x => x), arrLeft.Intersect(arrRight).Concat(arrLeft.Except(arrRight)).OrderBy(x => x));
            Assert.Equal(new[] { "Cache" }, arrRight.Except(arrLeft));
            // Only the right-hand row for Cache, the type that 2.0 adds, may be marked.
            Assert.Equal(new[] { "Cache" }, Marked(types.Get<DataGridView>("nodesGridViewR")));
        }

        [Theory]
        [InlineData("ACCESS")]
        [InlineData("MYSQL")]
        public void DeleteRemovesAVersionAndRefreshesTheTree(string strEngine)
        {
            FormDriver menu = TwoVersions(strEngine);
            menu.Get<TreeView>("projectsTreeView").SelectedNode = Version(menu, "1.0");
            // Uses the tree's context-menu delete rather than the load form. The refreshed tree
            // must then list only 2.0 under Shop.
            menu.Click("deleteToolStripMenuItem_Click");
            Assert.Equal(new[] { "2.0" }, Rows("SELECT Version FROM Project").Rows.Cast<DataRow>().Select(dr => dr[0]));
            Assert.Equal(0L, System.Convert.ToInt64(Rows("SELECT COUNT(*) FROM Node WHERE PID=1").Rows[0][0]));
            Assert.Equal(0L, System.Convert.ToInt64(Rows("SELECT COUNT(*) FROM LinkCategory WHERE LinkID<19").Rows[0][0]));
            Assert.Equal(new[] { "2.0" }, Texts(Expand(menu, menu.Get<TreeView>("projectsTreeView").Nodes[0].Nodes[0])));
        }
    }
}
