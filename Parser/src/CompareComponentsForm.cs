/*
 * Compares two versions of a project stored in a MySQL database and shows the differences side by
 * side. The top grids list nodes of one kind from the left and right project, and the bottom grids
 * list the links attached to those nodes, one row per link category. The constructor reads the
 * menu choice from ProgramInfo.clickedToolStripMenuInformation and fills both node grids, either
 * for the whole project or for the children of one node found by full path; it then calls
 * displayLinks, which reads the node IDs back out of those grids. Nodes are matched across sides
 * only by full path, and links only by their source and target full paths; anything without a
 * partner is coloured yellow, and links caught in ambiguous matches are shown in aquamarine. Every
 * query goes through StaticDatabaseHandler.databaseHandler, whose shared dataSet is read straight
 * after each call, and linkMappingHash carries link pairings from compareDataGridLinks to
 * setDifferentCategories within one pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Parser
{
    /// <summary>
    /// The grids have no data source; each is filled row by row with string arrays, and column
    /// positions are the only contract between the methods that write the node grids and
    /// displayLinks, which reads them back.
    /// </summary>
    public class CompareComponentsForm : Form
    {
        List<DataGridLink> lLinks;
        List<DataGridLink> rLinks;
        /// <summary>
        /// exceptionRLinks holds right-side links that were the first path match for more than one
        /// left-side link, and exceptionLLinks holds the same for left-side links; displayLinks
        /// fills both and shows each in the link grid of its own side.
        /// </summary>
        List<DataGridLink> exceptionLLinks;
        List<DataGridLink> exceptionRLinks;

        int count;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView nodesGridViewL;
        private System.Windows.Forms.DataGridView nodesGridViewR;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView linksViewL;
        private System.Windows.Forms.DataGridView linksViewR;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox rightTextBox;
        private System.Windows.Forms.TextBox leftTextBox;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer5;

        /*
         *stores the databaseIds (link Ids) of two links that can correspond to each other,
         *each pair in both directions (key-value and value-key)
         */
       private Dictionary<int, int> linkMappingHash = new Dictionary<int, int>();

        /// <summary>
        /// Runs the whole comparison while the form is built, so construction waits until every
        /// query has returned. Two settings steer the work: compareSingle picks between the whole
        /// project and the children of the node at fullPath, and compareTypes names the kind of
        /// node compared.
        /// </summary>
        public CompareComponentsForm()
        {
            InitializeComponent();

            this.WindowState = FormWindowState.Maximized;
            CompareComponentInformation compareComponentInformation = ProgramInfo.clickedToolStripMenuInformation.compareComponentInformation;
            // Both header texts share project, kind and path, and differ only in leftVersion
            // versus rightVersion.
            leftTextBox.Text = String.Format("{0} {1} , {2},{3}",
                compareComponentInformation.projectName, compareComponentInformation.leftVersion, compareComponentInformation.compareType, compareComponentInformation.fullPath);
            rightTextBox.Text = String.Format("{0} {1} , {2},{3}",
                compareComponentInformation.projectName, compareComponentInformation.rightVersion, compareComponentInformation.compareType, compareComponentInformation.fullPath);

            // Created before displayLinks runs, because it appends to them through
            // compareDataGridLinks.
            this.exceptionLLinks = new List<DataGridLink>();
            this.exceptionRLinks = new List<DataGridLink>();

            // For a whole-project comparison the four recognised kinds all take the same path, and
            // compareDispatcherWithType chooses the query by kind. A compareTypes value matching
            // no branch leaves both node grids and both link grids unfilled.
            if (!ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Assembly")
            {
                compareDispatcherWithType(ProgramInfo.clickedToolStripMenuInformation.compareTypes);
                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);
            }

            else if (!ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Type")
            {
                compareDispatcherWithType(ProgramInfo.clickedToolStripMenuInformation.compareTypes);
                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);
            }

            else if (!ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Node")
            {
                compareDispatcherWithType(ProgramInfo.clickedToolStripMenuInformation.compareTypes);
                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);
            }

            else if (!ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Namespace")
            {
                compareDispatcherWithType(ProgramInfo.clickedToolStripMenuInformation.compareTypes);
                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);

            }

            else if (ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Assembly")
            {
                // The path lookup runs once per project because the same node has a different
                // database ID in each version. A path missing on one side gives -1, which is
                // passed on unchanged as the parent ID.
                int databaseIdL = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);
                int databaseIdR = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.compareProjectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);

                // The assembly's types sit two levels down, under its namespaces, so this goes
                // through getTypeIdsFromAssembly rather than through a single child query.
                List<CompareNode> compareNodeList1 = getTypeIdsFromAssembly(databaseIdL);
                List<CompareNode> compareNodeList2 = getTypeIdsFromAssembly(databaseIdR);
                // Two calls are needed because compareLists only marks entries of its first list;
                // after both calls, each side's nodes whose full path is absent on the other side
                // are flagged.
                compareLists(ref compareNodeList1, ref compareNodeList2);
                compareLists(ref compareNodeList2, ref compareNodeList1);

                // setGrid clears rows and sets the ID, Label and FullPath columns. It must come
                // before addNodesToDataGrid, which writes rows in that column order.
                setGrid(ref nodesGridViewL);
                setGrid(ref nodesGridViewR);

                addNodesToDataGrid(compareNodeList1, ref nodesGridViewL);
                addNodesToDataGrid(compareNodeList2, ref nodesGridViewR);

                // displayLinks reads node IDs from column 0 of the grids just filled, so it has to
                // run after addNodesToDataGrid.
                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);

            }


            else if (ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Namespace")
            {
                int databaseIdL = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);
                int databaseIdR = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.compareProjectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);

                // For a namespace, the compared children are the rows of the Type table whose
                // ParentID is the namespace's ID.
                List<CompareNode> compareNodeList1 = getchildNodeTypesFromType(databaseIdL, "Type");
                List<CompareNode> compareNodeList2 = getchildNodeTypesFromType(databaseIdR, "Type");
                compareLists(ref compareNodeList1, ref compareNodeList2);
                compareLists(ref compareNodeList2, ref compareNodeList1);

                setGrid(ref nodesGridViewL);
                setGrid(ref nodesGridViewR);

                addNodesToDataGrid(compareNodeList1, ref nodesGridViewL);
                addNodesToDataGrid(compareNodeList2, ref nodesGridViewR);

                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);


            }

            else if (ProgramInfo.clickedToolStripMenuInformation.compareSingle && ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Type")
            {
                int databaseIdL = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);
                int databaseIdR = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.compareProjectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);

                // For a type, the compared children come from the Member table instead.
                List<CompareNode> compareNodeList1 = getchildNodeTypesFromType(databaseIdL, "Member");
                List<CompareNode> compareNodeList2 = getchildNodeTypesFromType(databaseIdR, "Member");
                compareLists(ref compareNodeList1, ref compareNodeList2);
                compareLists(ref compareNodeList2, ref compareNodeList1);

                setGrid(ref nodesGridViewL);
                setGrid(ref nodesGridViewR);

                addNodesToDataGrid(compareNodeList1, ref nodesGridViewL);
                addNodesToDataGrid(compareNodeList2, ref nodesGridViewR);

                displayLinks(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.compareProjectId);

            }

            nodesGridViewR.ColumnHeadersVisible = true;
            nodesGridViewL.ColumnHeadersVisible = true;

        }


        /// <summary>
        /// Collects every type under every namespace whose ParentID is the given assembly ID,
        /// namespace by namespace, with label, ID and full path taken from the Node table. If no
        /// namespace row has that ParentID, the result is empty.
        /// </summary>
        public List<CompareNode> getTypeIdsFromAssembly(int databaseId)
        {
            List<int> NsDatabaseIDs = new List<int>();
            /*
            * the nesting of the node is as follows
            * for example we have the node type Member the Type is node is a nesting of the
            * Member node type and also it is the node that needs to be compared but we
            * also need to display the referenced and referencing links of the parent node of Type
            * which is Namespace node. in order to compare the types that are nested in namespace (here it is type itself) 
            * we need to query those type nodes of namespace with NodeID of namespace. then we store those nodetype list in compare node 
            * the label and full path of that node depending on the node type will be changed so here we need to check which node type 
            * we are comparing and depending to that we change the full path and label of compare node
            */
            var namespaceDataDbQuery = string.Format("SELECT Namespace.NodeID FROM Namespace WHERE Namespace.ParentID={0}", databaseId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(namespaceDataDbQuery);

            // Namespace IDs are copied into a list before the loop below, because each query in
            // that loop refills the same shared dataSet these rows come from.
            var namespaceDbRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            foreach (var namespaceDbRow in namespaceDbRows)
            {
                NsDatabaseIDs.Add(Convert.ToInt32(namespaceDbRow["NodeID"]));
            }

            // fullPath is read from the query itself here, so no per-node
            // getFullPathFromDatabaseId call is needed as it is in getTypesWithId.
            List<CompareNode> compareNodeList = new List<CompareNode>();
            foreach (var namespaceDatabaseID in NsDatabaseIDs)
            {
                namespaceDataDbQuery = string.Format("SELECT Node.Label,Node.FullPath,Node.ID FROM Node WHERE Node.ID IN (SELECT Type.NodeID FROM Type WHERE Type.ParentID={0})", namespaceDatabaseID);
                StaticDatabaseHandler.databaseHandler.queryAndFillDataset(namespaceDataDbQuery);

                namespaceDbRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                foreach (var namespaceDbRow in namespaceDbRows)
                {

                    var compareNode = new CompareNode();
                    compareNode.label = namespaceDbRow["Label"].ToString();
                    compareNode.databaseId = Convert.ToInt32(namespaceDbRow["ID"].ToString());
                    compareNode.fullPath = namespaceDbRow["FullPath"].ToString();
                    compareNodeList.Add(compareNode);
                }

            }

            return compareNodeList;
        }

        /// <summary>
        /// childNodeType is written into the SQL as a table name, so it must name a table with
        /// NodeID and ParentID columns; the constructor passes "Type" or "Member". Result order
        /// does not matter, because compareLists searches by path and not by position.
        /// </summary>
        public List<CompareNode> getchildNodeTypesFromType(int databaseId, string childNodeType)
        {


            List<CompareNode> compareNodeList = new List<CompareNode>();

            var getTypeQuery = string.Format("SELECT Node.Label,Node.FullPath,Node.ID FROM Node WHERE Node.ID IN (SELECT {0}.NodeID FROM {0} WHERE {0}.ParentID={1})", childNodeType, databaseId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(getTypeQuery);


            var typeDataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            CompareNode compareNode;
            foreach (var typeDataBaseRow in typeDataBaseRows)
            {

                compareNode = new CompareNode();
                compareNode.label = typeDataBaseRow["Label"].ToString();
                compareNode.databaseId = Convert.ToInt32(typeDataBaseRow["ID"].ToString());
                compareNode.fullPath = typeDataBaseRow["FullPath"].ToString();
                compareNodeList.Add(compareNode);

            }

            return compareNodeList;
        }

        //gets databse id of the assembly from full path for single compare
        private int getIdFromFullPath(int projectID, string fullPath)
        {
            // The path is escaped, with null turned into an empty string, before it goes into the
            // quoted literal; node.PID restricts the match to one project. If several nodes share
            // the path, only the first returned row is used.
            var assemblyQuery = string.Format("SELECT node.ID FROM node WHERE node.FullPath='{0}' AND node.PID={1}", MySqlHelper.EscapeString(fullPath ?? ""), projectID);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(assemblyQuery);

            var dataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            if (dataBaseRows.Count() != 0)
            {
                return Convert.ToInt32(dataBaseRows.ElementAt(0)["ID"]);
            }

            // -1 signals that no node was found. The callers do not test for it and pass it on as
            // a parent ID.
            return -1;
        }

        /// <summary>
        /// Resets a node grid to three columns: ID, Label and FullPath. Rows.Clear runs first so a
        /// refill never mixes with earlier rows. displayLinks depends on the ID being in column 0
        /// and the label in column 1.
        /// </summary>
        private void setGrid(ref DataGridView dataGridView)
        {
            dataGridView.Rows.Clear();
            dataGridView.ColumnCount = 3;
            dataGridView.ColumnHeadersVisible = true;
            dataGridView.Columns[0].HeaderText = "ID";
            dataGridView.Columns[1].HeaderText = "Label";
            dataGridView.Columns[2].HeaderText = "FullPath";
            dataGridView.Columns[2].Width = 270;
            dataGridView.BackgroundColor = Color.White;
        }
        // dispatch the compareNodes for navigator depending on the type (Type,Node,Namespace)
        public void compareDispatcherWithType(string type)
        {
            // Every kind except Node names its own table, which getTypesWithId queries. Node means
            // all nodes of the project and uses getAllNodes. Each getter resets its grid before
            // this method adds rows.
            if (type != "Node")
            {
                System.Collections.Generic.List<CompareNode> compareNodeListL = new System.Collections.Generic.List<CompareNode>();
                System.Collections.Generic.List<CompareNode> compareNodeListR = new System.Collections.Generic.List<CompareNode>();

                // The left side uses projectId and the right side compareProjectId. The grid refs
                // are passed only so the getters can reset the grids.
                getTypesWithId(type, ProgramInfo.clickedToolStripMenuInformation.projectId, ref nodesGridViewL, ref compareNodeListL);
                getTypesWithId(type, ProgramInfo.clickedToolStripMenuInformation.compareProjectId, ref nodesGridViewR, ref compareNodeListR);

                // As in the constructor, one call per direction marks the nodes missing from the
                // other project.
                compareLists(ref compareNodeListL, ref compareNodeListR);
                compareLists(ref compareNodeListR, ref compareNodeListL);

                addNodesToDataGrid(compareNodeListL, ref nodesGridViewL);
                addNodesToDataGrid(compareNodeListR, ref nodesGridViewR);
                return;
            }

            System.Collections.Generic.List<CompareNode> compareNodes1 = new System.Collections.Generic.List<CompareNode>();
            System.Collections.Generic.List<CompareNode> compareNodes2 = new System.Collections.Generic.List<CompareNode>();

            getAllNodes(ProgramInfo.clickedToolStripMenuInformation.projectId, ref nodesGridViewL, ref compareNodes1);
            getAllNodes(ProgramInfo.clickedToolStripMenuInformation.compareProjectId, ref nodesGridViewR, ref compareNodes2);

            compareLists(ref compareNodes1, ref compareNodes2);
            compareLists(ref compareNodes2, ref compareNodes1);

            addNodesToDataGrid(compareNodes1, ref nodesGridViewL);
            addNodesToDataGrid(compareNodes2, ref nodesGridViewR);

        }

        /// <summary>
        /// Builds one link list per side from the node grids, fills in labels and paths, matches
        /// links across the sides, then writes the link grids. Order matters: compareDataGridLinks
        /// must fill linkMappingHash before checkLinkCategories reads it for the same side, and the
        /// hash is cleared between sides so the right pass maps right links to their left partners
        /// afresh.
        /// </summary>
        public void displayLinks(int projectId, int compareProjectId)
        {
            List<DataGridLink> linksL = new List<DataGridLink>();
            List<DataGridLink> linksR = new List<DataGridLink>();

            // One connection is held open across the many queries below and closed at the end of
            // the method.
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();

            foreach (DataGridViewRow dataGridRow in nodesGridViewL.Rows)
            {
                // Rows with an empty ID cell are skipped.
                if (dataGridRow.Cells[0].Value != null)
                {
                    int databaseID = Convert.ToInt32(dataGridRow.Cells[0].Value);
                    // Each node gets two queries: isSource false fetches the links ending at the
                    // node, and true fetches those starting at it. A link whose two ends are both
                    // listed nodes turns up twice, and setDataGridLinks keeps only one copy.
                    setDataGridLinks(queryDispatcher(projectId, databaseID, false),
                        dataGridRow.Cells[1].Value.ToString(), Convert.ToInt32(dataGridRow.Cells[0].Value), ref linksL);


                    setDataGridLinks(queryDispatcher(projectId, databaseID, true),
                       dataGridRow.Cells[1].Value.ToString(), Convert.ToInt32(dataGridRow.Cells[0].Value), ref linksL);


                }
            }
            // Labels and full paths are filled only after all rows have been collected.
            // handleLinkFields turns the id text held in the label fields into real labels, so it
            // must run exactly once per list.
            handleLinkFields(ref linksL);

            // The right node grid is read the same way, with compareProjectId as the project.
            foreach (DataGridViewRow dataGridRow in nodesGridViewR.Rows)
            {
                if (dataGridRow.Cells[0].Value != null)
                {
                    int databaseID = Convert.ToInt32(dataGridRow.Cells[0].Value);
                    setDataGridLinks(queryDispatcher(compareProjectId, databaseID, false), dataGridRow.Cells[1].Value.ToString(), Convert.ToInt32(dataGridRow.Cells[0].Value), ref linksR);


                    setDataGridLinks(queryDispatcher(compareProjectId, databaseID, true), dataGridRow.Cells[1].Value.ToString(), Convert.ToInt32(dataGridRow.Cells[0].Value), ref linksR);

                }
            }
            handleLinkFields(ref linksR);

            // Left links are matched against right links. Unmatched left links are flagged
            // different, and right links that are the first match for more than one left link go
            // to exceptionRLinks.
            compareDataGridLinks(ref linksL, linksR, ref this.exceptionRLinks);


            checkLinkCategories(ref linksL, ref linksViewL);
            // Cleared only after the left grid is written, because setDifferentCategories on that
            // side needed the left-to-right entries. The next call rebuilds the map from the right
            // side.
            linkMappingHash.Clear();


            // Mirror pass: right links are matched against left links, and ambiguous left partners
            // collect in exceptionLLinks.
            compareDataGridLinks(ref linksR, linksL, ref this.exceptionLLinks);

            checkLinkCategories(ref linksR, ref linksViewR);

            // Exceptions are appended after the category rows, so they appear at the bottom of
            // each link grid. exceptionRLinks holds right-side links and therefore goes to the
            // right grid.
            addExceptionsToTheDataGridView(this.exceptionRLinks, ref this.linksViewR);
            addExceptionsToTheDataGridView(this.exceptionLLinks, ref this.linksViewL);

            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();




        }

        /// <summary>
        /// Writes one row per node, in list order, as ID, label and full path, and paints a row
        /// yellow where compareLists flagged the node. The row just added is always the last one,
        /// so Rows.Count - 1 is its index.
        /// </summary>
        public void addNodesToDataGrid(List<CompareNode> compareNodeList, ref DataGridView dataGridView)
        {

            foreach (var compareNode in compareNodeList)
            {
                if (compareNode.different)
                {
                    var row = new string[] { compareNode.databaseId.ToString(),
                        compareNode.label, compareNode.fullPath };
                    dataGridView.Rows.Add(row);
                    dataGridView.Rows[dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                }
                else
                {
                    var row = new string[] { compareNode.databaseId.ToString(),
                        compareNode.label, compareNode.fullPath };
                    dataGridView.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Resets the grid, then reads NodeID and Label from the table named by type, keeping only
        /// nodes whose Node.PID is projectId. It appends to compareListNode without clearing it.
        /// </summary>
        public void getTypesWithId(string type, int projectId, ref DataGridView dataGridView, ref List<CompareNode> compareListNode)
        {
            setGrid(ref dataGridView);
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();

            var getTypeQuery = string.Format("SELECT {0}.NodeID,{0}.Label FROM {0} WHERE {0}.NodeID"
                              + " IN (SELECT Node.ID FROM Node WHERE Node.PID={1})", type, projectId);

            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(getTypeQuery);
            var typeDataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();

            CompareNode compareNode;
            foreach (var typeDataBaseRow in typeDataBaseRows)
            {
                compareNode = new CompareNode();
                compareNode.databaseId = Convert.ToInt32(typeDataBaseRow["NodeID"].ToString());
                compareNode.label = typeDataBaseRow["Label"].ToString();
                compareListNode.Add(compareNode);
            }


            // Full paths are filled in a second loop, one query per node, after the list is
            // complete, because each getFullPathFromDatabaseId call refills the dataSet the first
            // loop reads from. compareLists matches on these paths, so this must finish before it
            // runs.
            foreach (var compareNode1 in compareListNode)
            {
                compareNode1.fullPath = getFullPathFromDatabaseId(compareNode1.databaseId);
            }

            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }
        //gets all nodes for node compare
        public void getAllNodes(int projectId, ref DataGridView dataGridView, ref List<CompareNode> compareListNode)
        {
            // Has the same shape as getTypesWithId but covers every Node row of the project, so
            // nodes of any kind are compared; full paths again come in a second pass.
            setGrid(ref dataGridView);
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            var getTypeQuery = string.Format("SELECT Node.ID,Node.Label FROM Node WHERE Node.PID={0}", projectId);

            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(getTypeQuery);
            var typeDataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();

            CompareNode compareNode;
            foreach (var typeDataBaseRow in typeDataBaseRows)
            {
                compareNode = new CompareNode();
                compareNode.databaseId = Convert.ToInt32(typeDataBaseRow["ID"].ToString());
                compareNode.label = typeDataBaseRow["Label"].ToString();
                compareListNode.Add(compareNode);
            }


            foreach (var compareNode1 in compareListNode)
            {
                compareNode1.fullPath = getFullPathFromDatabaseId(compareNode1.databaseId);
            }

            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }

        /// <summary>
        /// Appends rows to a link grid with five columns: Source, Target, Category, SourcePath and
        /// TargetPath. It adds one row per category of each link. An unmatched link shows all of
        /// its categories in yellow; a matched link shows its own categories, in yellow only where
        /// its partner lacks them. A link with no category rows adds nothing to the grid.
        /// </summary>
        private void checkLinkCategories(ref List<DataGridLink> compareLinkList, ref DataGridView dataGridView)
        {
            dataGridView.ColumnCount = 5;
            dataGridView.ColumnHeadersVisible = true;
            dataGridView.Columns[0].HeaderText = "Source";
            dataGridView.Columns[1].HeaderText = "Target";
            dataGridView.Columns[2].HeaderText = "Category";
            dataGridView.Columns[3].HeaderText = "SourcePath";
            dataGridView.Columns[4].HeaderText = "TargetPath";
            dataGridView.BackgroundColor = Color.White;

            var rows = new string[5];

            foreach (var linkCompare in compareLinkList)
            {
                // different was set by compareDataGridLinks when no link on the other side had the
                // same source and target paths.
                if (linkCompare.different)
                {

                    var linkCategoryQuery = string.Format("SELECT linkCategory.Category FROM linkCategory WHERE linkCategory.LinkID ={0}", linkCompare.linkId);
                    StaticDatabaseHandler.databaseHandler.queryAndFillDataset(linkCategoryQuery);

                    var dataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                    foreach (var row in dataBaseRows)
                    {
                        rows = new string[] { linkCompare.sourceNodeLabel, linkCompare.targetNodeLabel, row["Category"].ToString(),
                        linkCompare.sourceFullPath, linkCompare.targetFullPath};
                        dataGridView.Rows.Add(rows);
                        dataGridView.Rows[dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                    }

                }
                else
                {
                    // Every link reaching here got a key in linkMappingHash during
                    // compareDataGridLinks, which the indexer lookup in setDifferentCategories
                    // needs.
                    if (!linkCompare.different)
                    {
                        List<LinkCategory> differentCategoriesOfTheLink = new List<LinkCategory>();
                        setDifferentCategories(linkCompare, ref differentCategoriesOfTheLink);

                        foreach (var categoy in differentCategoriesOfTheLink)
                        {
                            rows = new string[] { linkCompare.sourceNodeLabel, linkCompare.targetNodeLabel, categoy.category,
                            linkCompare.sourceFullPath, linkCompare.targetFullPath};

                            if (categoy.different)
                            {
                                dataGridView.Rows.Add(rows);
                                dataGridView.Rows[dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                            }
                            else
                            {
                                dataGridView.Rows.Add(rows);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists the categories of compareLink and marks those absent from its partner, whose ID
        /// comes from linkMappingHash. Categories found only on the partner are not listed here;
        /// they appear when the other side's grid is built. For example, with left {A, B} and right
        /// {B, C}, the left grid shows A in yellow and B plain, and the right grid shows C in
        /// yellow and B plain.
        /// </summary>
        private void setDifferentCategories(DataGridLink compareLink, ref List<LinkCategory> linksToDisplay)
        {

            List<string> categories1 = getTheCategoriesFromDatabase(compareLink.linkId);
            List<string> categories2 = getTheCategoriesFromDatabase(linkMappingHash[compareLink.linkId]);

            LinkCategory differentCategory;
            LinkCategory category;
            foreach (var categoryName in categories1)
            {
                if (!categories2.Any(item => item == categoryName))
                {
                    differentCategory = new LinkCategory();
                    differentCategory.different = true;
                    differentCategory.category = categoryName;
                    linksToDisplay.Add(differentCategory);
                }
                else
                {
                    category = new LinkCategory();
                    category.category = categoryName;
                    linksToDisplay.Add(category);
                }
            }
        }

        //gets link category from databse by passing the link id for getting categories correpending to the link
        private List<string> getTheCategoriesFromDatabase(int linkId)
        {
            // Returns the categories in the order the query gives them. Repeated rows stay
            // repeated, and an ID with no category rows gives an empty list.
            List<string> categories = new List<string>();

            var getCategoryQuery = String.Format("SELECT linkCategory.category FROM linkCategory WHERE linkCategory.linkID={0}", linkId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(getCategoryQuery);

            var dataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            foreach (var row in dataBaseRows)
            {
                categories.Add(row["Category"].ToString());
            }

            return categories;
        }

        /*
             * given two lists of comparable nodes this methord marks different using full path (as id is unique for nodes this can be used to distingusih a node)
             */
        public void compareLists(ref List<CompareNode> compareNodeList1, ref List<CompareNode> compareNodeList2)
        {
            // Only the first list is changed, and a flag only ever goes from false to true, so a
            // repeated call changes nothing. For example, left paths {A.X, A.Y} against right
            // {A.X, A.Z} flags A.Y here, and the reverse call flags A.Z. Two nodes with the same
            // path on one side both count as present.
            foreach (var compareNode in compareNodeList1)
            {
                if (!compareNodeList2.Any(item => item.fullPath == compareNode.fullPath))
                {
                    compareNode.different = true;
                }
            }
        }


        /*
         * this method is for adding exceptions to the grid
         * Exceptions are situations that can not be categories or classfied
         * this is because more than one link exsits (of the same type) between two nodes 
         * and there is no way to distinguish these links by passsing any argument 
         * therefore these links wont be displyed in the the category coparison section
         * however they will be added to the dataGridView specified (bottom right and left)
         * */

        public void addExceptionsToTheDataGridView(List<DataGridLink> exceptions, ref DataGridView dataGridView)
        {
            // Each exception adds one aquamarine row per category it has. It relies on the five
            // columns that checkLinkCategories has already set on this grid.
            foreach (var exception in exceptions)
            {
                var linkCategoryQuery = string.Format("SELECT linkCategory.Category FROM linkCategory WHERE linkCategory.LinkID ={0}", exception.linkId);
                StaticDatabaseHandler.databaseHandler.queryAndFillDataset(linkCategoryQuery);

                var dataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                foreach (var row in dataBaseRows)
                {
                    var dataGridRow = new string[] { exception.sourceNodeLabel, exception.targetNodeLabel,row["Category"].ToString(),exception.sourceFullPath, exception.targetFullPath };
                    dataGridView.Rows.Add(dataGridRow);
                    dataGridView.Rows[dataGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Aquamarine;
                }
            }
        }

        /// <summary>
        /// Builds the SQL that fetches ID, SourceID and TargetID for the links of one node in
        /// projectId; isSource chooses whether the node is the link's source or its target. The
        /// kind of node at the other end depends on the mode: whole-project Assembly wants
        /// Namespace nodes, whole-project Type and Namespace want Type nodes, Node accepts any
        /// kind, single Assembly and Namespace want Type, and single Type wants Member. Any other
        /// combination returns an empty string.
        /// </summary>
        private string queryDispatcher(int projectId, int databaseID, bool isSource)
        {
            var query = "";

            if (!ProgramInfo.clickedToolStripMenuInformation.compareSingle)
            {
                if (ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Assembly")
                {
                    if (isSource)
                    {

                        query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                      + " WHERE Link.SourceID={0} AND Link.TargetID IN (SELECT {1}.NodeID FROM {1})"
                      + " AND Link.PID={2}", databaseID, "Namespace", projectId);
                    }
                    else
                    {

                        query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                       + " WHERE Link.TargetID={0} AND Link.SourceID IN (SELECT {1}.NodeID FROM {1})"
                       + "AND Link.PID={2}", databaseID, "Namespace", projectId);
                    }

                }
                else if (ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Type")
                {
                    if (isSource)
                    {

                        query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                      + " WHERE Link.SourceID={0} AND Link.TargetID IN (SELECT {1}.NodeID FROM {1})"
                      + "AND Link.PID={2}", databaseID, "Type", projectId);
                    }
                    else
                    {
                        query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                       + " WHERE Link.TargetID={0} AND Link.SourceID IN (SELECT {1}.NodeID FROM {1})"
                       + "AND Link.PID={2}", databaseID, "Type", projectId);
                    }

                }
                else if (ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Node")
                {
                    // Node mode has no table filter, so every link of the node within the project
                    // is returned.
                    if (isSource)
                    {
                        query = string.Format("SELECT Link.ID,Link.SourceID,Link.TargetID FROM Link"
                        + " WHERE Link.SourceID={0} AND Link.PID={1}", databaseID, projectId);
                    }
                    else
                    {
                        query = string.Format("SELECT Link.ID,Link.SourceID,Link.TargetID FROM Link"
                       + " WHERE Link.TargetID={0} AND Link.PID={1}", databaseID, projectId);

                    }

                }
                else if (ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Namespace")
                {
                    if (isSource)
                    {

                        query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                      + " WHERE Link.SourceID={0} AND Link.TargetID IN (SELECT {1}.NodeID FROM {1})"
                      + "AND Link.PID={2}", databaseID, "Type", projectId);
                    }
                    else
                    {
                        query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                       + " WHERE Link.TargetID={0} AND Link.SourceID IN (SELECT {1}.NodeID FROM {1})"
                       + "AND Link.PID={2}", databaseID, "Type", projectId);
                    }

                }
            }

            else if (ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Assembly" || ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Namespace")
            {

                // In single mode the other end must be of the same kind as the children listed in
                // the node grids.
                if (isSource)
                {
                    query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                  + " WHERE Link.SourceID={0} AND Link.TargetID IN (SELECT {1}.NodeID FROM {1})"
                  + "AND Link.PID={2}", databaseID, "Type", projectId);
                }
                else
                {
                    query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                   + " WHERE Link.TargetID={0} AND Link.SourceID IN (SELECT {1}.NodeID FROM {1})"
                   + "AND Link.PID={2}", databaseID, "Type", projectId);
                }
            }

            else if (ProgramInfo.clickedToolStripMenuInformation.compareTypes == "Type")
            {

                if (isSource)
                {
                    query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                  + " WHERE Link.SourceID={0} AND Link.TargetID IN (SELECT {1}.NodeID FROM {1})"
                  + "AND Link.PID={2}", databaseID, "Member", projectId);
                }
                else
                {
                    query = string.Format("SELECT Link.ID ,Link.SourceID,Link.TargetID FROM Link"
                   + " WHERE Link.TargetID={0} AND Link.SourceID IN (SELECT {1}.NodeID FROM {1})"
                   + "AND Link.PID={2}", databaseID, "Member", projectId);
                }
            }



            /*
             *A sample calculating approach to come to a decision (for the logic of compare) 
             * The requirement is that links must be unique by source target and the label
             * Now suppose a namespace has two types A and B. if the same two namespaces from two different 
             * versions are compared this is what happens in the next method.
             * version 
             * Type A of the left side will be compared to the List{A,B} of the right side and
             * if A=B the the type will be removed from the left side list.
             *  2
             * Type B of the right side will be compared to the List{A} of the left side and
             * if B=A the the type will be removed from the right side list.
             * So according to the requirement the decision between A and B can not be made 
             * and they will be considered as exceptions not be compared and displayed bottom right and left
             * */
            return query;
        }



        /// <summary>
        /// For each link of dataGridLinks1, finds the first link of dataGridLinks2 with the same
        /// source and target full paths; labels and IDs play no part in the match. A match records
        /// both directions in linkMappingHash. When a later link finds a partner that is already a
        /// key, that partner is sent to exceptionLinks instead of having its entry replaced. A link
        /// with no match is flagged different.
        /// </summary>
        private void compareDataGridLinks(ref List<DataGridLink> dataGridLinks1, List<DataGridLink> dataGridLinks2, ref List<DataGridLink> exceptionLinks)
        {
            foreach (var dataGridLink in dataGridLinks1)
            {
                var index = dataGridLinks2.FindIndex(item =>
                item.sourceFullPath == dataGridLink.sourceFullPath &&
                item.targetFullPath == dataGridLink.targetFullPath);

                if (index != -1)
                {
                    var matchingLink = dataGridLinks2.ElementAt(index);

                    // For example, take left L1 and L2 both P->Q, and right R1 and R2 both P->Q.
                    // L1 finds R1 and adds R1->L1 and L1->R1. L2 finds R1 again, so R1 goes to
                    // exceptionLinks and L2->R1 is added. R2 is never the found index while R1
                    // comes before it.
                    if (!linkMappingHash.ContainsKey(matchingLink.linkId))
                    {
                        linkMappingHash.Add(matchingLink.linkId, dataGridLink.linkId);
                    }
                    else
                    {
                        // Contains stops the same partner from being added again when three or
                        // more links share its paths.
                        if (!exceptionLinks.Contains(matchingLink))
                        {
                            exceptionLinks.Add(matchingLink);
                        }
                    }

                    // This key is set even when the partner went to exceptions, so
                    // setDifferentCategories still finds a partner for every matched link.
                    if (!linkMappingHash.ContainsKey(dataGridLink.linkId))
                    {
                        linkMappingHash.Add(dataGridLink.linkId, matchingLink.linkId);
                    }
                }

                else
                {
                    dataGridLink.different = true;
                }
            }
        }

        //debugging method
        private void endCheck(DateTime beginning, string eventName)
        {
            DateTime now = DateTime.Now;
            TimeSpan elapsed = now - beginning;
            MessageBox.Show(eventName + " duration is: " + elapsed.Milliseconds.ToString() + " miliseconds");
        }

        /*
         * for setting source and target full paths (this is used for comparing links)
         * links can not  be compared  only by their lables 
         * because having link labeled say "references" is not unique
         */
        private void handleLinkFields(ref List<DataGridLink> links)
        {
            // Each label costs one query. An ID with no node row becomes "N/A".
            foreach (var link in links)
            {
                link.targetNodeLabel = getLabelFromDatabaseId(Convert.ToInt32(link.targetNodeLabel));
                link.sourceNodeLabel = getLabelFromDatabaseId(Convert.ToInt32(link.sourceNodeLabel));
            }



            // Full paths use sourceId and targetId rather than the label fields, so they do not
            // depend on the first loop. Two queries per link here plus two above means 50 links
            // cost 200 queries. A missing node gives "N/A", and two such ends compare equal in
            // compareDataGridLinks.
            foreach (var link in links)
            {
                link.sourceFullPath = this.getFullPathFromDatabaseId(link.sourceId);
                link.targetFullPath = this.getFullPathFromDatabaseId(link.targetId);
            }

        }

        //sets DataGridLink Object  for each query result and adds them to links. 
        private void setDataGridLinks(string query, string label, int databaseId, ref List<DataGridLink> links)
        {
            // Adds one DataGridLink per result row unless the list already holds that link ID, so
            // a link seen from both of its ends, or from two grid rows, is kept once. The label
            // fields get the end IDs as text, which handleLinkFields later replaces.
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
            var dataRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            foreach (var dataBaseRow in dataRows)
            {
                if (!links.Any(item => item.linkId == Convert.ToInt32(dataBaseRow["ID"].ToString())))
                {
                    DataGridLink link = new DataGridLink();
                    link.linkId = Convert.ToInt32(dataBaseRow["ID"].ToString());
                    var targetId = Convert.ToInt32(dataBaseRow["TargetID"].ToString());
                    var sourceId = Convert.ToInt32(dataBaseRow["SourceID"].ToString());
                    link.sourceId = sourceId;
                    link.targetId = targetId;
                    link.sourceNodeLabel = sourceId.ToString();
                    link.targetNodeLabel = targetId.ToString();
                    links.Add(link);
                }
            }

        }

        //gets Label of a node (node type) from its type Id in the res
        private string getLabelFromDatabaseId(int databaseId)
        {
            // Returns the first row's Label, or "N/A" when no node has the ID.
            var getLabelQuery = string.Format("SELECT node.Label FROM node WHERE node.ID={0}", databaseId);

            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(getLabelQuery);
            var dataBaseRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();

            if (dataBaseRows.FirstOrDefault() != null)
                return dataBaseRows.ElementAt(0)["Label"].ToString();

            return "N/A";
        }

        //gets full path of a node (node type) from its type Id in the res
        private string getFullPathFromDatabaseId(int databaseID)
        {
            // Like getLabelFromDatabaseId, this costs one query per call and returns "N/A" when no
            // node has the ID.
            var getFullPathQuery = String.Format("SELECT Node.FullPath FROM Node WHERE Node.ID={0}", databaseID);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(getFullPathQuery);

            var dataRows = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            if (dataRows.Count() != 0)
            {
                return dataRows.ElementAt(0)["FullPath"].ToString();
            }

            return "N/A";
        }

        private void nodesGridViewR_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws the 1-based row number into the row header after the row paints, right-aligned
            // and vertically centred in a rectangle 4 pixels narrower than the header, so row
            // index 0 shows as 1.
            Rectangle bounds = e.RowBounds;
            Point location = bounds.Location;
            Rectangle rectangle = new Rectangle(location.X, e.RowBounds.Location.Y,
                this.nodesGridViewR.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                this.nodesGridViewR.RowHeadersDefaultCellStyle.Font, rectangle, this.nodesGridViewR.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }

        private void linksViewL_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Same row-header numbering, for the left link grid.
            Rectangle bounds = e.RowBounds;
            Point location = bounds.Location;
            Rectangle rectangle = new Rectangle(location.X, e.RowBounds.Location.Y,
                    this.linksViewL.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                this.linksViewL.RowHeadersDefaultCellStyle.Font, rectangle, this.linksViewL.RowHeadersDefaultCellStyle.ForeColor,
                (TextFormatFlags.Right | TextFormatFlags.VerticalCenter));
        }

        private void linksViewR_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Same row-header numbering, for the right link grid.
            Rectangle bounds = e.RowBounds;
            Point location = bounds.Location;
            Rectangle rectangle = new Rectangle(location.X, e.RowBounds.Location.Y,
                    this.linksViewR.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                this.linksViewR.RowHeadersDefaultCellStyle.Font, rectangle, this.linksViewR.RowHeadersDefaultCellStyle.ForeColor,
                (TextFormatFlags.Right | TextFormatFlags.VerticalCenter));
        }

        private void nodesGridViewL_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Same row-header numbering, for the left node grid.
            Rectangle bounds = e.RowBounds;
            Point location = bounds.Location;
            Rectangle rectangle = new Rectangle(location.X, e.RowBounds.Location.Y,
                    this.nodesGridViewL.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                this.nodesGridViewL.RowHeadersDefaultCellStyle.Font, rectangle, this.nodesGridViewL.RowHeadersDefaultCellStyle.ForeColor,
                (TextFormatFlags.Right | TextFormatFlags.VerticalCenter));
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true, then lets Form dispose
            // its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        /// <summary>
        /// Builds the layout. splitContainer1 divides the window horizontally: its top holds a
        /// fixed 25-pixel strip with the two read-only header text boxes above the left and right
        /// node grids, and its bottom holds the left and right link grids. None of the four grids
        /// lets the user add or delete rows, and each has its RowPostPaint handler attached. Layout
        /// is suspended while the controls are set up and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rightTextBox = new System.Windows.Forms.TextBox();
            this.leftTextBox = new System.Windows.Forms.TextBox();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.nodesGridViewL = new System.Windows.Forms.DataGridView();
            this.nodesGridViewR = new System.Windows.Forms.DataGridView();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.linksViewL = new System.Windows.Forms.DataGridView();
            this.linksViewR = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nodesGridViewL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodesGridViewR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linksViewL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linksViewR)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(974, 710);
            this.splitContainer1.SplitterDistance = 437;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.splitContainer5);
            this.splitContainer4.Size = new System.Drawing.Size(974, 437);
            this.splitContainer4.SplitterDistance = 25;
            this.splitContainer4.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rightTextBox);
            this.panel1.Controls.Add(this.leftTextBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(974, 25);
            this.panel1.TabIndex = 1;
            // 
            // rightTextBox
            // 
            this.rightTextBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightTextBox.Location = new System.Drawing.Point(442, 0);
            this.rightTextBox.Name = "rightTextBox";
            this.rightTextBox.ReadOnly = true;
            this.rightTextBox.Size = new System.Drawing.Size(532, 20);
            this.rightTextBox.TabIndex = 1;
            // 
            // leftTextBox
            // 
            this.leftTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftTextBox.Location = new System.Drawing.Point(0, 0);
            this.leftTextBox.Name = "leftTextBox";
            this.leftTextBox.ReadOnly = true;
            this.leftTextBox.Size = new System.Drawing.Size(436, 20);
            this.leftTextBox.TabIndex = 0;
            // 
            // splitContainer5
            // 
            this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer5.Location = new System.Drawing.Point(0, 0);
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.nodesGridViewL);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.nodesGridViewR);
            this.splitContainer5.Size = new System.Drawing.Size(974, 408);
            this.splitContainer5.SplitterDistance = 436;
            this.splitContainer5.TabIndex = 0;
            // 
            // nodesGridViewL
            // 
            this.nodesGridViewL.AllowUserToAddRows = false;
            this.nodesGridViewL.AllowUserToDeleteRows = false;
            this.nodesGridViewL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nodesGridViewL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesGridViewL.Location = new System.Drawing.Point(0, 0);
            this.nodesGridViewL.Name = "nodesGridViewL";
            this.nodesGridViewL.Size = new System.Drawing.Size(436, 408);
            this.nodesGridViewL.TabIndex = 0;
            this.nodesGridViewL.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.nodesGridViewL_RowPostPaint);
            // 
            // nodesGridViewR
            // 
            this.nodesGridViewR.AllowUserToAddRows = false;
            this.nodesGridViewR.AllowUserToDeleteRows = false;
            this.nodesGridViewR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nodesGridViewR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesGridViewR.Location = new System.Drawing.Point(0, 0);
            this.nodesGridViewR.Name = "nodesGridViewR";
            this.nodesGridViewR.Size = new System.Drawing.Size(534, 408);
            this.nodesGridViewR.TabIndex = 1;
            this.nodesGridViewR.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.nodesGridViewR_RowPostPaint);
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.linksViewL);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.linksViewR);
            this.splitContainer3.Size = new System.Drawing.Size(974, 269);
            this.splitContainer3.SplitterDistance = 436;
            this.splitContainer3.TabIndex = 0;
            // 
            // linksViewL
            // 
            this.linksViewL.AllowUserToAddRows = false;
            this.linksViewL.AllowUserToDeleteRows = false;
            this.linksViewL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.linksViewL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linksViewL.Location = new System.Drawing.Point(0, 0);
            this.linksViewL.Name = "linksViewL";
            this.linksViewL.Size = new System.Drawing.Size(436, 269);
            this.linksViewL.TabIndex = 1;
            this.linksViewL.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.linksViewL_RowPostPaint);
            // 
            // linksViewR
            // 
            this.linksViewR.AllowUserToAddRows = false;
            this.linksViewR.AllowUserToDeleteRows = false;
            this.linksViewR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.linksViewR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linksViewR.Location = new System.Drawing.Point(0, 0);
            this.linksViewR.Name = "linksViewR";
            this.linksViewR.Size = new System.Drawing.Size(534, 269);
            this.linksViewR.TabIndex = 2;
            this.linksViewR.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.linksViewR_RowPostPaint);
            // 
            // CompareComponentsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(974, 710);
            this.Controls.Add(this.splitContainer1);
            this.Name = "CompareComponentsForm";
            this.Text = "CompareComponentsForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
            this.splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nodesGridViewL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodesGridViewR)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.linksViewL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linksViewR)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
