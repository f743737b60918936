/*
 * Shows a two-pane window: the left grid lists nodes chosen from the tree item in
 * ProgramInfo.clickedTreeNodeInformation, and the right grid lists the links that touch those
 * nodes, with their categories. The constructor fills the nodes grid through dispatchItem, which
 * picks a query by item type and hands it to one of three dispatch methods, then calls
 * displayAllLinks for every listed node. Selecting rows later rebuilds the links grid for the
 * selected nodes only. All database work goes through StaticDatabaseHandler.databaseHandler, whose
 * shared DataSet Tables[0] is read right after each query, so results are copied out before the
 * next query runs. The label and path lookups assume the caller has already opened the connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Parser
{
    public class GraphDisplay : Form
    {
        private IContainer components;
        private System.Windows.Forms.DataGridView nodesGridView;
        private System.Windows.Forms.DataGridView linksGridView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Order matters: InitializeComponent creates the grids, the nodes grid gets its three
        /// columns before rows are added as three-cell arrays, and dispatchItem fills it before
        /// displayAllLinks walks its rows.
        /// </summary>
        public GraphDisplay() {
            InitializeComponent();
            // The clicked tree node's information is read once, here; this form does not read
            // ProgramInfo.clickedTreeNodeInformation anywhere else.
            TreeNodeInformation treenodeInfo = ProgramInfo.clickedTreeNodeInformation;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            /**
             * Preparation for the Nodes grid view.
             * The view is set.
             */
            nodesGridView.ColumnCount = 3;
            // The columns hold, in order, the node's database id, its label and its full path,
            // matching the three-element rows the dispatch methods add; the link code reads cell 0
            // as the id and cell 1 as the label.
            nodesGridView.ColumnHeadersVisible = true;
            nodesGridView.Columns[0].HeaderText = "ID:";
            nodesGridView.Columns[0].Width = 150;
            nodesGridView.Columns[1].HeaderText = "Label";
            nodesGridView.Columns[1].Width = 255;
            nodesGridView.Columns[2].HeaderText = "FullPath";
            nodesGridView.BackgroundColor = System.Drawing.Color.White;
            this.dispatchItem(treenodeInfo);
            // At construction the links are listed for every node row, not just a selection.
            displayAllLinks();
            
        }

        /*
         * This method displays all links.
         */
        public void displayAllLinks()
        {
            // Clearing first keeps repeated calls from stacking duplicate rows.
            linksGridView.Rows.Clear();
            /**
              * Prepare the links grid view.
              */
            linksGridView.ColumnCount = 5;
            linksGridView.ColumnHeadersVisible = true;
             linksGridView.Columns[0].HeaderText = "Source";
             linksGridView.Columns[0].Width = 220;
             linksGridView.Columns[1].HeaderText = "Target";
             linksGridView.Columns[1].Width = 220;
             linksGridView.Columns[2].HeaderText = "Category";
             linksGridView.Columns[2].Width = 220;
             linksGridView.Columns[3].HeaderText = "SoucePath";
             linksGridView.Columns[3].Width = 220;
            linksGridView.Columns[4].HeaderText = "TargetPath";
            linksGridView.Columns[4].Width = 220;
            linksGridView.BackgroundColor = System.Drawing.Color.White;

            // Reused for each node and cleared at the start of each node's pass, so links from
            // earlier nodes are not listed again.
            List<DataGridLink> connectedLinkIds = new List<DataGridLink>();

            /**
             * For every item in the nodeGridview we are to query the database
             * for the connected links. (This is done by quering the database for each ID of a node.)
             * The query is created based on the targetId and the sourceId
             * of the link. This is an indication of a connection between nodes.
             */
            foreach (DataGridViewRow row in nodesGridView.Rows) {
                // Rows with an empty id cell are skipped. Cell 0 holds the id text the dispatch
                // methods wrote, for example "42", which is parsed back to 42. A link between two
                // listed nodes is found once from each end, so it appears twice in the grid.
                if (row.Cells[0].Value != null)
                {
                    connectedLinkIds.Clear();
                    int databaseId = Convert.ToInt32(row.Cells[0].Value.ToString());
                    String nodeLabel = row.Cells[1].Value.ToString();
                    String linksQuery = String.Format("SELECT * FROM Link WHERE Link.SourceID={0} OR Link.TargetID={0}", databaseId);
                    // The connection is opened for each node and closed only after all that node's
                    // lookups, because the label, path and category queries below run without
                    // opening it.
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
                    StaticDatabaseHandler.databaseHandler.queryAndFillDataset(linksQuery);
                    // Each row is copied into a DataGridLink before any further query uses the
                    // shared DataSet.
                    IEnumerable<DataRow> query = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                    foreach (DataRow dataRecord in query)
                    {
                        DataGridLink gridLink = new DataGridLink();
                        gridLink.linkId = Convert.ToInt32(dataRecord["ID"].ToString());
                        int targetId = Convert.ToInt32(dataRecord["TargetID"].ToString());
                        int sourceId = Convert.ToInt32(dataRecord["SourceID"].ToString());
                        gridLink.sourceId = sourceId;      
                        gridLink.targetId = targetId;
                        // The label fields hold the endpoint ids as text for now; the next loop
                        // parses them back and replaces them with node labels, for example
                        // targetNodeLabel "9" becomes the label of node 9.
                        gridLink.sourceNodeLabel = sourceId.ToString();
                        gridLink.targetNodeLabel = targetId.ToString();
                        connectedLinkIds.Add(gridLink);
                    }

                    /*
                     * For every link ID the label of the node is found
                     * from the Node table.
                     */
                    foreach (DataGridLink gridLink in connectedLinkIds)
                    {
                        // Each endpoint costs two queries, one for the label and one for the full
                        // path; a missing node shows as "N/A" in both.
                        gridLink.targetNodeLabel = this.getLabelFromDatabaseId(Convert.ToInt32(gridLink.targetNodeLabel));
                        gridLink.sourceNodeLabel = this.getLabelFromDatabaseId(Convert.ToInt32(gridLink.sourceNodeLabel));
                        gridLink.sourceFullPath = getFullPathFromDatabaseId(gridLink.sourceId);
                        gridLink.targetFullPath = getFullPathFromDatabaseId(gridLink.targetId);
                    }

                    /*
                     * For every link the link's category is obtained
                     * by querying the LinkCategory table.
                     */
                    foreach (DataGridLink gridLink in connectedLinkIds)
                    {
                        // A link with no LinkCategory row adds no grid row, and a link with
                        // several categories adds one row per category.
                        linksQuery = String.Format("SELECT LinkCategory.Category FROM LinkCategory WHERE LinkCategory.LinkID={0}", gridLink.linkId); 
                        StaticDatabaseHandler.databaseHandler.queryAndFillDataset(linksQuery);
                        query = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                        foreach (DataRow dataRecord in query)
                        {
                            String[] linkRow = { gridLink.sourceNodeLabel, gridLink.targetNodeLabel, dataRecord["Category"].ToString(),gridLink.sourceFullPath,gridLink.targetFullPath };
                            // Yellow marks links whose source label equals the current node's
                            // label, that is, outgoing links: for node "Foo" with id 7, link 7 to
                            // 9 is highlighted and link 3 to 7 is not. The test compares labels,
                            // so a link from any source node with the same label is highlighted
                            // too.
                            if (gridLink.sourceNodeLabel == nodeLabel)
                            {
                                //If the source node label is the selected nodes label
                                linksGridView.Rows.Add(linkRow);
                                // Rows.Count - 1 is the row just added, because the grid does not
                                // allow user-added rows and so has no trailing new row.
                                linksGridView.Rows[linksGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                            }
                            else
                            {
                                linksGridView.Rows.Add(linkRow);
                            }
                        }
                    }

                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                }
            }

        }

        /// <summary>
        /// Picks the table and the query shape from the item type. Group nodes (Assemblies, Types
        /// and non-hierarchical Namespaces) list every row of that table in the project. Single
        /// items list their children by ParentID. Node lists every node of the project. Any other
        /// item type, such as Member or the empty default, leaves the grid empty.
        /// </summary>
        public void dispatchItem(TreeNodeInformation nodeInformation) {
            if (nodeInformation.itemType == "Assemblies")
            {
                this.dispatchWithType("Assembly", nodeInformation);
            }
            else if (nodeInformation.itemType == "Namespaces" && nodeInformation.isHierarchical)
            {
                // A hierarchical Namespaces node lists the namespaces whose ParentID is its
                // databaseId; the flat variant below lists every namespace of the project.
                this.dispatchWithTypeAndParent("Namespace", nodeInformation);
            } else if (nodeInformation.itemType == "Namespaces" && !nodeInformation.isHierarchical)
            {
                this.dispatchWithType("Namespace", nodeInformation); //For the second namespace list
            }
            else if (nodeInformation.itemType == "Namespace")
            {
                // Each item lists the level below it: a Namespace lists its Types, a Type its
                // Members and an Assembly its Namespaces.
                this.dispatchWithTypeAndParent("Type", nodeInformation);
            } else if (nodeInformation.itemType == "Type")
            {
                this.dispatchWithTypeAndParent("Member", nodeInformation);
            }
            else if (nodeInformation.itemType == "Assembly")
            {
                this.dispatchWithTypeAndParent("Namespace", nodeInformation);
            } else if (nodeInformation.itemType == "Types") {
                this.dispatchWithType("Type", nodeInformation);
            } else if (nodeInformation.itemType == "Node") {
                int projectId = nodeInformation.projectId;
                // Unlike the other branches, this query selects node.ID instead of NodeID, and
                // dispatchWithAllNodes reads the ID column.
                String query = String.Format("SELECT node.ID,node.Label FROM node WHERE node.PID={0}", projectId);
                this.dispatchWithAllNodes(nodeInformation, query);
            }

        }

        /// <summary>
        /// Lists the children of the clicked item, with type naming the table: type "Type" and
        /// databaseId 12 give SELECT Type.Label,Type.NodeID FROM Type WHERE Type.ParentID=12. Each
        /// row's NodeID becomes the CompareNode's id, so the later path and link lookups key into
        /// the node table.
        /// </summary>
        private void dispatchWithTypeAndParent(String type, TreeNodeInformation nodeInformation)
        {
            List<CompareNode> nodestoAddToGrid = new List<CompareNode>();
            int databaseID = nodeInformation.databaseId;
            int projectId = nodeInformation.projectId;
            String queryNamespace = String.Format("SELECT {0}.Label,{0}.NodeID FROM {0} WHERE {0}.ParentID={1}", type, databaseID);
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(queryNamespace);
            IEnumerable<DataRow> results = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();

            foreach (DataRow row in results)
            {
                // All rows are copied into CompareNode objects before setNodesFullPath runs,
                // because that method queries through the same shared DataSet.
                nodestoAddToGrid.Add(createNodeWithFields(Convert.ToInt32(row["NodeID"].ToString()),row["Label"].ToString()));
            }
            // Relies on the connection opened above, which is closed only after the grid is
            // filled.
            setNodesFullPath(ref nodestoAddToGrid);
            foreach (CompareNode node in nodestoAddToGrid)
            {
                String[] row = { node.databaseId.ToString(), node.label, node.fullPath};
                nodesGridView.Rows.Add(row);
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }

        /*
         * Sets the full paths of the nodes that are added to the grid view for comparison.
         */
        public void setNodesFullPath(ref List<CompareNode> nodestoAddToGrid)
        {
            // Runs one query per node, and the caller must hold an open connection; a node with no
            // Node row gets "N/A".
            foreach (CompareNode node in nodestoAddToGrid) {
                node.fullPath = getFullPathFromDatabaseId(node.databaseId); 
            }
        }

        /// <summary>
        /// The other CompareNode fields keep their constructor defaults: different stays false, and
        /// fullPath stays empty until setNodesFullPath fills it.
        /// </summary>
        private CompareNode createNodeWithFields(int nodeId, String label)
        {
            CompareNode node = new CompareNode();
            node.databaseId = nodeId;
            node.label = label;
            return node;
        }

        /// <summary>
        /// Lists every row of the type table that belongs to the project, matched through node.PID.
        /// For example, type "Assembly" with projectId 3 lists each Assembly whose NodeID is a node
        /// with PID 3. Unlike dispatchWithTypeAndParent, it does not use databaseId.
        /// </summary>
        private void dispatchWithType(String type, TreeNodeInformation nodeInformation)
        {
            List<CompareNode> nodestoAddToGrid = new List<CompareNode>();
            int projectId = nodeInformation.projectId;
            String query = String.Format("SELECT {0}.Label,{0}.NodeID FROM {0} WHERE {0}.NodeID IN(SELECT node.ID FROM node WHERE node.PID={1})", type, projectId);
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
            IEnumerable<DataRow> results = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();

            foreach (DataRow row in results)
            {
                nodestoAddToGrid.Add(createNodeWithFields(Convert.ToInt32(row["NodeID"].ToString()), row["Label"].ToString()));
            }

            setNodesFullPath(ref nodestoAddToGrid);
            foreach (CompareNode node in nodestoAddToGrid)
            {
                String[] row = { node.databaseId.ToString(), node.label ,node.fullPath};
                nodesGridView.Rows.Add(row);
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();

        }

        /*
             * Important to note that the query is created based
             * on where we are in the tree, for instance on which namespace we're on
             * and since we ask for its types, we base the starting point of the query
             * to find all types based on a specific namespace ID.
             * In the other case we find all namespaces for an assembly or for a project 
             * (if we have the 'Namespaces' node selected) so we find all namespaces based on a assembly
             * or a project.
             */

        private void dispatchWithAllNodes(TreeNodeInformation nodeInformation,String query)
        {
            List<CompareNode> nodestoAddToGrid = new List<CompareNode>();
            int projectId = nodeInformation.projectId;
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
            IEnumerable<DataRow> results = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();

            foreach (DataRow row in results)
            {
                nodestoAddToGrid.Add(createNodeWithFields(Convert.ToInt32(row["ID"].ToString()), row["Label"].ToString()));
            }
            setNodesFullPath(ref nodestoAddToGrid);
            foreach (CompareNode node in nodestoAddToGrid)
            {
                String[] row = { node.databaseId.ToString(), node.label, node.fullPath };
                nodesGridView.Rows.Add(row);
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();

        }

        /// <summary>
        /// Rebuilds the links grid for the selected node rows only, using the same steps as
        /// displayAllLinks. When nothing is selected, the old rows stay in place; when several rows
        /// are selected, each node's links are appended in turn.
        /// </summary>
        private void nodesGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Columns are reset on every selection change so the layout matches the five columns
            // of displayAllLinks.
            this.linksGridView.ColumnCount = 5;
            linksGridView.ColumnHeadersVisible = true;
            linksGridView.Columns[0].HeaderText = "Source";
            linksGridView.Columns[0].Width = 220;
            linksGridView.Columns[1].HeaderText = "Target";
            linksGridView.Columns[1].Width = 220;
            linksGridView.Columns[2].HeaderText = "Category";
            linksGridView.Columns[2].Width = 220;
            linksGridView.Columns[3].HeaderText = "SoucePath";
            linksGridView.Columns[3].Width = 220;
            linksGridView.Columns[4].HeaderText = "TargetPath";
            linksGridView.Columns[4].Width = 220;
            linksGridView.BackgroundColor = System.Drawing.Color.White;
            if (nodesGridView.SelectedRows.Count != 0)
            {
                linksGridView.Rows.Clear();
            }

            List<DataGridLink> connectedLinkIds = new List<DataGridLink>();

            /**
             * For every item in the nodeGridview we are to query the database
             * for the connected links. (This is done by quering the database for each ID of a node.)
             * The query is created based on the targetId and the sourceId
             * of the link. This is an indication of a connection between nodes.
             */
            foreach (DataGridViewRow row in nodesGridView.SelectedRows)
            {
                if (row.Cells[0].Value != null)
                {
                    connectedLinkIds.Clear();
                    int databaseId = Convert.ToInt32(row.Cells[0].Value.ToString());
                    String nodeLabel = row.Cells[1].Value.ToString();
                    String linksQuery = String.Format("SELECT * FROM Link WHERE Link.SourceID={0} OR Link.TargetID={0}", databaseId);
                    // As in displayAllLinks, the connection is opened for each selected node and
                    // closed after that node's category rows are added.
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
                    StaticDatabaseHandler.databaseHandler.queryAndFillDataset(linksQuery);
                    IEnumerable<DataRow> query = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                    foreach (DataRow dataRecord in query)
                    {
                        DataGridLink gridLink = new DataGridLink();
                        gridLink.linkId = Convert.ToInt32(dataRecord["ID"].ToString());
                        int targetId = Convert.ToInt32(dataRecord["TargetID"].ToString());
                        int sourceId = Convert.ToInt32(dataRecord["SourceID"].ToString());
                        gridLink.sourceId = sourceId;
                        gridLink.targetId = targetId;
                        gridLink.sourceNodeLabel = sourceId.ToString();
                        gridLink.targetNodeLabel = targetId.ToString();
                        connectedLinkIds.Add(gridLink);
                    }

                    /*
                     * For every link ID the label of the node is found
                     * from the Node table.
                     */
                    foreach (DataGridLink gridLink in connectedLinkIds)
                    {
                        gridLink.targetNodeLabel = this.getLabelFromDatabaseId(Convert.ToInt32(gridLink.targetNodeLabel));
                        gridLink.sourceNodeLabel = this.getLabelFromDatabaseId(Convert.ToInt32(gridLink.sourceNodeLabel));
                        gridLink.sourceFullPath = getFullPathFromDatabaseId(gridLink.sourceId);
                        gridLink.targetFullPath = getFullPathFromDatabaseId(gridLink.targetId);
                    }

                    /*
                     * For every link the link's category is obtained
                     * by querying the LinkCategory table.
                     */
                    foreach (DataGridLink gridLink in connectedLinkIds)
                    {
                        linksQuery = String.Format("SELECT LinkCategory.Category FROM LinkCategory WHERE LinkCategory.LinkID={0}", gridLink.linkId);
                        StaticDatabaseHandler.databaseHandler.queryAndFillDataset(linksQuery);
                        query = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
                        foreach (DataRow dataRecord in query)
                        {
                            String[] linkRow = { gridLink.sourceNodeLabel, gridLink.targetNodeLabel, dataRecord["Category"].ToString(),gridLink.sourceFullPath,gridLink.targetFullPath };
                            // Same highlight rule as displayAllLinks: the row is yellow when the
                            // source label matches the selected node's label.
                            if (gridLink.sourceNodeLabel == nodeLabel)
                            {
                                //If the source node label is the selected nodes label
                                linksGridView.Rows.Add(linkRow);
                                linksGridView.Rows[linksGridView.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
                            }
                            else
                            {
                                linksGridView.Rows.Add(linkRow);
                            }
                        }
                    }

                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                }
            }
        }

        /*
         * Executes a query to find the corresponding label of a node based on its databaseId
         */

        private String getLabelFromDatabaseId(int databaseId)
        {
            String query = String.Format("SELECT node.Label FROM node WHERE node.ID={0}", databaseId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
            IEnumerable<DataRow> results = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            // Returns the first matching row's Label, or "N/A" when the id has no node row. It
            // does not open the connection, so callers open it first.
            if (results.Count() != 0)
            {
                return results.ElementAt(0)["Label"].ToString();
            }
            return "N/A";
        }

        /// <summary>
        /// Draws a 1-based row number into the row header after each row paints, for example "1"
        /// for RowIndex 0, right-aligned and vertically centred in the header width minus 4 pixels.
        /// </summary>
        private void nodesGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            var rowIdx = (e.RowIndex + 1).ToString();

            var headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, nodesGridView.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, rowIdx, this.nodesGridView.RowHeadersDefaultCellStyle.Font, headerBounds, this.nodesGridView.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /*
         * Finds the full path of a node based on its database id
         */
        private String getFullPathFromDatabaseId(int databaseID)
        {
            String query = String.Format("SELECT Node.FullPath FROM Node WHERE Node.ID={0}", databaseID);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
            IEnumerable<DataRow> results = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable();
            // Only the first row is used; with no matching row the result is "N/A", which then
            // shows in the path columns.
            if(results.Count() != 0)
            {
                return results.ElementAt(0)["FullPath"].ToString(); //There should alway only exist one row for this query
            } 
            return "N/A"; //If there are no node at all with the node id

        }

        /// <summary>
        /// Uses the same row numbering as the nodes grid, drawn in the links grid's row header.
        /// </summary>
        private void LinksGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var rowIdx = (e.RowIndex + 1).ToString();

            var headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, linksGridView.RowHeadersWidth - 4, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, rowIdx, this.linksGridView.RowHeadersDefaultCellStyle.Font, headerBounds, this.linksGridView.RowHeadersDefaultCellStyle.ForeColor,
                TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        /// <summary>
        /// When disposing managed resources, disposes the component container if it exists, then
        /// lets Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a split container fills the form, with the nodes grid in the left
        /// panel and the links grid in the right, both docked to fill. Neither grid allows users to
        /// add or delete rows; the nodes grid also allows its columns to be reordered. It wires
        /// both row-numbering paint handlers and the selection handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.nodesGridView = new System.Windows.Forms.DataGridView();
            this.linksGridView = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.nodesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linksGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nodesGridView
            // 
            this.nodesGridView.AllowUserToAddRows = false;
            this.nodesGridView.AllowUserToDeleteRows = false;
            this.nodesGridView.AllowUserToOrderColumns = true;
            this.nodesGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nodesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodesGridView.Location = new System.Drawing.Point(0, 0);
            this.nodesGridView.Name = "nodesGridView";
            this.nodesGridView.Size = new System.Drawing.Size(304, 744);
            this.nodesGridView.TabIndex = 0;
            this.nodesGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.nodesGridView_RowPostPaint);
            this.nodesGridView.SelectionChanged += new System.EventHandler(this.nodesGridView_SelectionChanged);
            // 
            // linksGridView
            // 
            this.linksGridView.AllowUserToAddRows = false;
            this.linksGridView.AllowUserToDeleteRows = false;
            this.linksGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.linksGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linksGridView.Location = new System.Drawing.Point(0, 0);
            this.linksGridView.Name = "linksGridView";
            this.linksGridView.Size = new System.Drawing.Size(606, 744);
            this.linksGridView.TabIndex = 1;
            this.linksGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.LinksGridView_RowPostPaint);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.nodesGridView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.linksGridView);
            this.splitContainer1.Size = new System.Drawing.Size(914, 744);
            this.splitContainer1.SplitterDistance = 304;
            this.splitContainer1.TabIndex = 0;
            // 
            // GraphDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(914, 744);
            this.Controls.Add(this.splitContainer1);
            this.Name = "GraphDisplay";
            this.Text = "GraphDisplay";
            ((System.ComponentModel.ISupportInitialize)(this.nodesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linksGridView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
