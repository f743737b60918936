/*
 * Runs the main window, where a user connects to a database, logs in and browses stored projects
 * in a tree that loads its children from the database the first time each node is expanded. At
 * startup a config file of key:value lines is checked: if it has content, the saved connection and
 * credentials are used to connect and log in, otherwise the database settings form opens. Every
 * query goes through the shared StaticDatabaseHandler.databaseHandler, whose dataSet.Tables[0]
 * holds only the latest result, so each reader consumes that table before the next query. Each
 * tree node carries a TreeNodeInformation tag whose itemType, version and ids drive expansion,
 * double-click views, deletion and the Compare menu. Views open as borderless forms hosted inside
 * new tabs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Data;
using System.Text.RegularExpressions;

namespace Parser
{

    public partial class menuScreen : Form
    {
        /// <summary>
        /// Maps a plural group label to the singular table and type name used when building Compare
        /// entries, e.g. "Namespaces" to "Namespace"; "Node" maps to itself. The Compare menu
        /// indexes this with a group itemType, so a group label missing here would throw
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> singleTypeNames = new Dictionary<string, string>();
        
        /// <summary>
        /// Setup order matters: InitializeComponent creates the controls, the GUIItems references
        /// are stored next, and only then may the auto-login path run, because it calls GUIItems
        /// helpers that use those references.
        /// </summary>
        public menuScreen()
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            singleTypeNames["Assemblies"] = "Assembly";
            singleTypeNames["Namespaces"] = "Namespace";
            singleTypeNames["Types"] = "Type";
            singleTypeNames["Node"] = "Node";
            // -1 means that no user is logged in; logout resets it to the same value, and
            // getUserID returns -1 when no row matches.
            ProgramInfo.userID = -1;
            
            // These static references let other forms and helpers reach this window's menus, log
            // box and tree without holding a reference to the form itself.
            GUIItems.databaseSettingsMenu = databaseSettingsToolStripMenuItem;
            GUIItems.projectsMenu = projectToolStripMenuItem;
            GUIItems.logTextBox = logTextBox;
            // The Project, File and User Settings menus start disabled, and nothing in this
            // constructor enables them again.
            GUIItems.projectsMenu.Enabled = false;
            GUIItems.registerMenu = registerToolStripMenuItem;
            GUIItems.fileMenu = fileToolStripMenuItem;
            GUIItems.fileMenu.Enabled = false;
            GUIItems.userSettingsMenu = userSettingsToolStripMenuItem;
            GUIItems.userSettingsMenu.Enabled = false;
            GUIItems.loginMenu = loginToolStripMenuItem;
            GUIItems.projectsTreeView = projectsTreeView;

            // Without a non-empty saved config, the user must first choose a database, so the
            // settings form is opened in a tab and minimizing is disabled; otherwise the saved
            // settings are used for a silent connect and login.
            if (rememberUser() == false)
            {
                // PerformClick raises the same Click event as a user click, so
                // databaseSettingsToolStripMenuItem_Click opens the DatabaseSettings form in a new
                // tab.
                databaseSettingsToolStripMenuItem.PerformClick();
                this.MinimizeBox = false;
            }
            else {
                connectToDatabaseWithoutLogin();
            }
        }

        /// <summary>
        /// Returns true only when config.txt exists in the current working directory and has any
        /// content. Logout truncates the file to zero length, so after a logout this returns false
        /// even though the file still exists.
        /// </summary>
        private bool rememberUser()
        {
            String tempDirectoryPath = Directory.GetCurrentDirectory();
            try {
                // Built from the current working directory, so changing that directory during the
                // run changes which config file is seen.
                String tempPath = tempDirectoryPath + @"\config.txt";
                if (!File.Exists(tempPath))
                {
                    return false;
                }
                else{
                    String configContent = File.ReadAllText(tempPath);
                    if (configContent != "") return true;
                    else return false;
                }
            }
            catch (FileNotFoundException e)
            {
                // Covers the file disappearing between the Exists check and the read; other IO
                // exceptions are not caught here and propagate to the constructor.
                return false;
                //No database information saved
                //Database Settings Dialog has to be shown.
            }
        }
        
        /// <summary>
        /// Truncates instead of deleting, so configFileExists still reports true afterwards while
        /// rememberUser reports false.
        /// </summary>
        private void emptyFile(String filename) {
            System.IO.File.WriteAllText(filename, string.Empty);
        }
        
        /// <summary>
        /// Checks the same path that rememberUser and connectToDatabaseWithoutLogin read, so the
        /// three must stay in step if the location changes.
        /// </summary>
        private bool configFileExists()
        {
            String tempDirectoryPath = Directory.GetCurrentDirectory();
            String tempPath = tempDirectoryPath + @"\config.txt";
            if (File.Exists(tempPath) == false) return false;
            return true;
        }

        /// <summary>
        /// Prepares a string for placement between single quotes in SQL text: each ' becomes '',
        /// and for the MySQL handler each backslash is also doubled, since that handler's
        /// connection treats backslash as an escape. Example: O'Brien becomes O''Brien; under MySQL
        /// a\b becomes a\\b. Null is returned as it is. Numeric ids in this class are formatted
        /// into queries directly and do not pass through here.
        /// </summary>
        private string escapeSqlValue(string value)
        {
            if (value == null) return value;
            if (StaticDatabaseHandler.databaseHandler is MysqlDatabaseHandler)
                value = value.Replace("\\", "\\\\");
            return value.Replace("'", "''");
        }
        
        /// <summary>
        /// Parses config.txt into a dictionary and connects with it. The keys U, P, D and
        /// ConnectionString must all be present, or the indexer throws KeyNotFoundException; a key
        /// repeated on two lines makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public void connectToDatabaseWithoutLogin() {
            String tempDirectoryPath = Directory.GetCurrentDirectory();
            StreamReader sr = new StreamReader(tempDirectoryPath + @"\config.txt");
            string inputLine;
            Dictionary<string, string> databaseSettings = new Dictionary<string, string>();
            // The key is the run of word characters before the first colon and the value is
            // everything after it, colons included, because .* is greedy. Example:
            // "ConnectionString:Server=a:3306" gives key ConnectionString and value
            // "Server=a:3306". A line that does not match adds the empty key with an empty value,
            // so a second such line fails as a duplicate.
            String linePattern = @"(\w+):(.*)";
            
            while ((inputLine = sr.ReadLine()) != null)
            {
                Match tempMatch = Regex.Match(inputLine, linePattern);
                 databaseSettings.Add(tempMatch.Groups[1].ToString(),tempMatch.Groups[2].ToString());
            }
            // The reader is closed before any connection is attempted, so the file is released for
            // a later logout to truncate.
            sr.Close();
            
            String username = databaseSettings["U"];
            String password = databaseSettings["P"];
            String databaseType = databaseSettings["D"];
            String connectionString = databaseSettings["ConnectionString"];
            
            // D selects the handler type; a value other than MYSQL or ACCESS leaves whatever
            // handler was already assigned in place, and the login check below still runs against
            // it.
            if (databaseType == "MYSQL") {
                StaticDatabaseHandler.databaseHandler = new MysqlDatabaseHandler();
                StaticDatabaseHandler.databaseHandler.connect(connectionString);
            }
            
            else if(databaseType == "ACCESS"){
                StaticDatabaseHandler.databaseHandler = new MsAccessDatabaseHandler();
                StaticDatabaseHandler.databaseHandler.connect(connectionString);
            }
            
            // A match stores the user id, marks a database as selected, logs the id and refreshes
            // menus and the project tree through GUIItems; a failed match leaves the user logged
            // out without any message.
            if (isAuthenticated(username, password) == true)
            {
                // A second round trip with the same credentials fetches the id; it returns -1 only
                // if the row vanished between the two queries.
                int userID = getUserID(username, password);
                ProgramInfo.userID = userID;
                ProgramInfo.databaseSelected = true;
                GUIItems.logTextBox.AppendText(Environment.NewLine + "You are Logged in with ID : "+ ProgramInfo.userID);
                GUIItems.enableLoginMenu();
                GUIItems.disableUserAccountOperations();
                GUIItems.updateTreeView();
            }
        }

        /// <summary>
        /// Returns true when the credential query yields at least one row. It opens the shared
        /// connection and reads Tables[0] of the handler's dataset, which queryAndFillDataset has
        /// just refilled.
        /// </summary>
        private bool isAuthenticated(String username, String password) {
            String sqlString = String.Format("SELECT 1 FROM DatabaseUser WHERE DatabaseUsername='{0}' AND DatabasePassword='{1}'", escapeSqlValue(username), escapeSqlValue(password));
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(sqlString);
            DataTable temporaryTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
            if (temporaryTable.Rows.Count != 0) return true;
            else return false; 
        }
        
        /// <summary>
        /// Returns the ID column of the first matching row, or -1 when no row matches; the first
        /// row wins if several users share the same name and password.
        /// </summary>
        private int getUserID(String username, String password) {
            String sqlString = String.Format("SELECT ID FROM DatabaseUser WHERE DatabaseUsername='{0}' AND DatabasePassword='{1}'", escapeSqlValue(username), escapeSqlValue(password));
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(sqlString);
            DataTable temporaryTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
            if (StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Rows.Count != 0)
            {
                int ID = Convert.ToInt32(temporaryTable.Rows[0]["ID"]);
                return ID;
            }
            else return -1;
        }
      
        /// <summary>
        /// Each click opens a fresh ProjectParseForm in a new tab, even if one is already open.
        /// </summary>
        private void createProjectToolStripMenuItemClick(object sender, EventArgs e)
        {
            Form createProjectForm = new ProjectParseForm();
            openFormInPanel(createProjectForm);
        }

        private void databaseSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        Form databaseSettingsForm = new DatabaseSettings();
            openFormInPanel(databaseSettingsForm);
	    }
     
        private void loginToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        Form loginForm = new LoginForm();
            openFormInPanel(loginForm);
	    }
     
        /// <summary>
        /// A Form can only be placed inside another control when TopLevel is false; the border is
        /// removed so it looks like tab content. Every call adds a new tab, titles it with the
        /// form's Name, selects it so it comes to the front, then shows the form.
        /// </summary>
        private void openFormInPanel(Form form){
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            FarsiLibrary.Win.FATabStripItem newTab = new FarsiLibrary.Win.FATabStripItem();
            newTab.Title = form.Name;
            tabControl.AddTab(newTab);
            newTab.Controls.Add(form);
            tabControl.SelectedItem = newTab;
            form.Show();
        }

        /// <summary>
        /// Same hosting steps as the overload above, but the tab title is supplied by the caller,
        /// e.g. "Assemblies,1.0" for a graph view.
        /// </summary>
        private void openFormInPanel(Form form, String titleName)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            FarsiLibrary.Win.FATabStripItem newTab = new FarsiLibrary.Win.FATabStripItem();
            newTab.Title = titleName;
            tabControl.AddTab(newTab);
            newTab.Controls.Add(form);
            tabControl.SelectedItem = newTab;
            form.Show();
        }
        
       
        
		

		
		private void registerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Form registerForm = new RegisterForm(); 
            openFormInPanel(registerForm);
		}
		
		
		private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
		{
		    logout();
		}
		
        private void loadProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form loadProjectForm = new LoadProjects();
            openFormInPanel(loadProjectForm);
        }

        /// <summary>
        /// Emptying the config stops the next start from logging in automatically. The relative
        /// "config.txt" resolves against the current directory, the same place rememberUser builds
        /// its path from. Then the user id is reset to -1 and GUIItems updates the window for the
        /// logged-out state.
        /// </summary>
        private void logout()
        {
            if (configFileExists()) emptyFile("config.txt");
            ProgramInfo.userID = -1;
            ProgramInfo.databaseSelected = true;
            GUIItems.logTextBox.AppendText(Environment.NewLine + "You are logged out");
            GUIItems.guiLogout();
        }
        
        
        /// <summary>
        /// Children are loaded lazily: a node that has not been loaded yet carries a single
        /// placeholder child so the tree shows an expand glyph. Nodes with a null Tag are ignored.
        /// The handler reads Nodes[0], so it relies on every expandable tagged node having at least
        /// one child.
        /// </summary>
        private void projectsTreeView_AfterExpand(object sender, TreeViewEventArgs e)
        {

            TreeNode parentTreeNode = e.Node;
            if (parentTreeNode.Tag != null)
            {   
                //if the node has the dummy node, remove it and expand to its correct destination
                if (((TreeNodeInformation)parentTreeNode.Nodes[0].Tag).isDummy)
                {
                    // The placeholder is removed before the dispatcher adds real children, so it
                    // never appears among them; only the first child is checked, because the
                    // placeholder is always added alone.
                    parentTreeNode.Nodes.RemoveAt(0); //remove the dummy node
                }
                // Runs on every expansion, not only the first; the isExpandedOnce flags inside the
                // dispatcher stop a node from receiving its children twice.
                treeViewDispatcher(parentTreeNode);
            }
        }
        
        /// <summary>
        /// Looks up the Project row for a name, version and user and returns its ID, or -1 if none
        /// matches. It opens and closes the shared connection itself, so it must not be called
        /// while another caller is still reading an open result.
        /// </summary>
        private int getProjectId(string projectName,string versionName,int userId) {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            int projectID = -1;
            string projectIdQuery = string.Format("SELECT Project.ID FROM Project WHERE Project.Name='{0}'AND Project.Version='{1}' AND Project.UserID={2}", escapeSqlValue(projectName), escapeSqlValue(versionName), userId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(projectIdQuery);
            IEnumerable<DataRow> projectRow = from project in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable()
                                                            select project;
            // For a DataRow sequence, ElementAtOrDefault(0) is null only when the table is empty,
            // so this check stands in for a row count.
            if (projectRow.ElementAtOrDefault(0) != null) {
                DataRow firstRow = projectRow.ElementAt(0);
                projectID = Convert.ToInt32(firstRow["ID"].ToString());
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            return projectID;

        }

        /// <summary>
        /// Adds children for the expanded node according to its tag. The hierarchical route goes
        /// Project, Version, H, Assemblies, Assembly, Namespaces, Namespace, with each level
        /// filtered by its parent. The flat route, for nodes whose isHierarchical is false such as
        /// N, lists every Assembly, Namespace or Type of the project at once. Each branch sets
        /// isExpandedOnce before loading, so a later collapse and expand adds nothing.
        /// </summary>
        private void treeViewDispatcher(TreeNode parentTreeNode) {
            if (((TreeNodeInformation)parentTreeNode.Tag).isHierarchical)
            {
                // A project node gets one child per stored version of that project name for the
                // current user; getProjectNodeAndExpand builds them. Version nodes receive their H
                // and N children right away without a placeholder, so expanding a version matches
                // no branch here.
                if (((TreeNodeInformation)parentTreeNode.Tag).itemType == "Project" && ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce == false)
                {
                    //Statements to get the top level version Nodes
                    
                    ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce = true;
                    string query = String.Format("SELECT Project.Version FROM Project WHERE Project.Name='{0}' AND Project.UserID={1}", escapeSqlValue(parentTreeNode.Text), ProgramInfo.userID);
                    getProjectNodeAndExpand(parentTreeNode, query);
                    
                }
                
                else if ((((TreeNodeInformation)parentTreeNode.Tag).itemType == "H" || ((TreeNodeInformation)parentTreeNode.Tag).itemType == "N") && ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce == false) 
                {
                    ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce = true;
                    
                    // H and N tags carry only project name and version, so the project id is
                    // looked up here and stored on the new Assemblies group for the queries below
                    // it.
                    TreeNodeInformation parentTreeNodeInformation =  ((TreeNodeInformation)parentTreeNode.Tag);
                    TreeNode intermediateTreeNode = new TreeNode();
                    TreeNodeInformation nodeInformation = new TreeNodeInformation();
                    nodeInformation.itemType = "Assemblies";
                    nodeInformation.projectName = parentTreeNodeInformation.projectName;
                    nodeInformation.version = parentTreeNodeInformation.version;
                    int projectId = getProjectId(nodeInformation.projectName, nodeInformation.version, ProgramInfo.userID);
                    nodeInformation.projectId = projectId;
                    intermediateTreeNode.Text = "Assemblies";
                    // The Assemblies group receives a placeholder, so its assemblies are fetched
                    // only when it is first expanded.
                    intermediateTreeNode.Nodes.Add(dummyNode());
                    intermediateTreeNode.Tag = nodeInformation;
                    parentTreeNode.Nodes.Add(intermediateTreeNode);
                    
                    
                }
                
                else if (((TreeNodeInformation)parentTreeNode.Tag).itemType == "Assemblies" && ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce == false)
                {
                    ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce = true;
                    // Lists the assemblies that belong to the project: the subquery picks node ids
                    // whose PID is the project id, and the outer query keeps Assembly rows whose
                    // NodeID is among them.
                    TreeNodeInformation nodeInformation = (TreeNodeInformation)parentTreeNode.Tag;
                    string projectName = nodeInformation.projectName;
                    string version = nodeInformation.version;
                    int projectId = nodeInformation.projectId; 
                    
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
                    string query = String.Format("SELECT Assembly.Label, Assembly.NodeID FROM Assembly WHERE Assembly.NodeID IN(SELECT node.ID FROM node WHERE  node.PID={0})",projectId);
                    StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
                    IEnumerable<DataRow> tableRowEnumerator = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select values;
                    
                    foreach (DataRow row in tableRowEnumerator)
                    {

                        TreeNodeInformation newInformation = new TreeNodeInformation();
                        TreeNode newTreeNode = new TreeNode();
                        newTreeNode.ContextMenuStrip = this.compareMenuStrip;
                        newTreeNode.Text = row["Label"].ToString();
                        // databaseId keeps the assembly's node id; the Namespaces group below
                        // copies it and uses it as the ParentID filter.
                        newInformation.databaseId = Convert.ToInt32(row["NodeId"].ToString());
                        newInformation.itemType = "Assembly";
                        newInformation.projectName = nodeInformation.projectName;
                        newInformation.version = nodeInformation.version;
                        newInformation.projectId = nodeInformation.projectId;
                        // Each assembly receives a placeholder so that expanding it adds a
                        // Namespaces group.
                        newTreeNode.Nodes.Add(dummyNode());
                        newTreeNode.Tag = newInformation;
                        parentTreeNode.Nodes.Add(newTreeNode);
                    }
                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                    GUIItems.logTextBox.AppendText(Environment.NewLine + "Added Assembly Nodes");
                    
                }

                else if (((TreeNodeInformation)parentTreeNode.Tag).itemType == "Assembly" && ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce == false)
                {
                    ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce = true;
                    // An assembly gets one Namespaces group rather than its namespaces directly;
                    // the group keeps the assembly's databaseId so its own expansion can filter
                    // namespaces by parent.
                    TreeNodeInformation parentTreeNodeInformation = (TreeNodeInformation)parentTreeNode.Tag;
                    TreeNode newTreeNode = new TreeNode();
                    newTreeNode.Text = "Namespaces";
                    newTreeNode.Nodes.Add(dummyNode());
                    TreeNodeInformation newInformation = new TreeNodeInformation();
                    newInformation.projectName = parentTreeNodeInformation.projectName;
                    newInformation.version = parentTreeNodeInformation.version;
                    newInformation.databaseId = parentTreeNodeInformation.databaseId;
                    newInformation.projectId = parentTreeNodeInformation.projectId;
                    newInformation.itemType = "Namespaces";
                    newTreeNode.Tag = newInformation;
                    parentTreeNode.Nodes.Add(newTreeNode);
                }

                else if (((TreeNodeInformation)parentTreeNode.Tag).itemType == "Namespaces" && ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce == false)
                {
                    ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce = true;
                    TreeNodeInformation parentTreeNodeInformation = (TreeNodeInformation)parentTreeNode.Tag;
                    // Example: under an assembly whose node id is 42 this runs SELECT
                    // Namespace.Label,Namespace.NodeID FROM Namespace WHERE Namespace.ParentID=42.
                    string query = String.Format("SELECT Namespace.Label,Namespace.NodeID FROM Namespace WHERE Namespace.ParentID={0}", parentTreeNodeInformation.databaseId);
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
                    StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
                    DataTable tempDataTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
                    IEnumerable<DataRow> tableValueRows = from values in tempDataTable.AsEnumerable() select values;
                    
                    foreach (DataRow valueRow in tableValueRows)
                    {

                        // Namespace nodes get no placeholder, so they are leaves of the tree; they
                        // can still be double-clicked or compared.
                        TreeNode newTreeNode = new TreeNode();
                        newTreeNode.ContextMenuStrip = this.compareMenuStrip;
                        TreeNodeInformation newInformation = new TreeNodeInformation();
                        newInformation.projectName = parentTreeNodeInformation.projectName;
                        newInformation.version = parentTreeNodeInformation.version;
                        newInformation.itemType = "Namespace";
                        newInformation.projectId = parentTreeNodeInformation.projectId;
                        newInformation.databaseId = Convert.ToInt32(valueRow["NodeID"].ToString());
                        newTreeNode.Text = valueRow["Label"].ToString();
                        newTreeNode.Tag = newInformation;
                        parentTreeNode.Nodes.Add(newTreeNode);
                    }
                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                    GUIItems.logTextBox.AppendText(Environment.NewLine + "Added Namespace Nodes");
                }
            }
            
            else if (((TreeNodeInformation)parentTreeNode.Tag).isHierarchical == false)
            {
                // Flat branch: each group lists every item of its kind in the project version,
                // regardless of parent.
                TreeNodeInformation treeNodeInformation = ((TreeNodeInformation)parentTreeNode.Tag);
                if (treeNodeInformation.itemType == "N" && !treeNodeInformation.isExpandedOnce)
                {
                    // N gets four group nodes. The project id is looked up once and copied to the
                    // other groups, so the groups share one lookup.
                    treeNodeInformation.isExpandedOnce = true;
                    
                    //Minify Asssemblies
                    TreeNode assemblyListTreeNode = new TreeNode();
                    assemblyListTreeNode.ContextMenuStrip = this.compareMenuStrip;
                    TreeNodeInformation assemblyListTreeNodeInformation = new TreeNodeInformation(false);
                    assemblyListTreeNodeInformation.projectName = treeNodeInformation.projectName;
                    assemblyListTreeNodeInformation.version = treeNodeInformation.version;
                    assemblyListTreeNodeInformation.itemType = "Assemblies";
                    assemblyListTreeNodeInformation.projectId = getProjectId(assemblyListTreeNodeInformation.projectName,
                                                                             assemblyListTreeNodeInformation.version, ProgramInfo.userID);
                    // The Assemblies, Namespaces and Types groups get placeholders and fill in on
                    // their first expansion.
                    assemblyListTreeNode.Nodes.Add(dummyNode());
                    assemblyListTreeNode.Tag = assemblyListTreeNodeInformation;
                    assemblyListTreeNode.Text = "Assemblies";
                    parentTreeNode.Nodes.Add(assemblyListTreeNode);
                    
                    //Minify Namespaces
                    TreeNode namespacesTreeNode = new TreeNode();
                    TreeNodeInformation namespaceTreeNodeInformation = new TreeNodeInformation(false);
                    namespaceTreeNodeInformation.projectId = assemblyListTreeNodeInformation.projectId;
                    namespacesTreeNode.ContextMenuStrip = this.compareMenuStrip;
                    namespaceTreeNodeInformation.projectName = treeNodeInformation.projectName;
                    namespaceTreeNodeInformation.version = treeNodeInformation.version;
                    namespaceTreeNodeInformation.itemType = "Namespaces";
                    namespacesTreeNode.Text = "Namespaces";
                    namespacesTreeNode.Nodes.Add(dummyNode());
                    namespacesTreeNode.Tag = namespaceTreeNodeInformation;
                    parentTreeNode.Nodes.Add(namespacesTreeNode);
                    
                    
                    //Minify Types
                    TreeNode typesTreeNode = new TreeNode();
                    typesTreeNode.ContextMenuStrip = this.compareMenuStrip;
                    TreeNodeInformation typesTreeNodeInformation = new TreeNodeInformation(false);
                    typesTreeNodeInformation.projectId = assemblyListTreeNodeInformation.projectId;
                    typesTreeNodeInformation.projectName = treeNodeInformation.projectName;
                    typesTreeNodeInformation.version = treeNodeInformation.version;
                    typesTreeNodeInformation.itemType = "Types";
                    typesTreeNode.Text = "Types";
                    typesTreeNode.Nodes.Add(dummyNode());
                    typesTreeNode.Tag = typesTreeNodeInformation;
                    parentTreeNode.Nodes.Add(typesTreeNode);
                    
                    //Minify Member Field Function
                    TreeNode memberFieldFunctionTreeNode = new TreeNode();
                    memberFieldFunctionTreeNode.ContextMenuStrip = this.compareMenuStrip;
                    TreeNodeInformation memberFieldFunctionTreeNodeInformation = new TreeNodeInformation(false);
                    memberFieldFunctionTreeNodeInformation.projectId = assemblyListTreeNodeInformation.projectId;
                    memberFieldFunctionTreeNodeInformation.projectName = treeNodeInformation.projectName;
                    memberFieldFunctionTreeNodeInformation.version = treeNodeInformation.version;
                    memberFieldFunctionTreeNodeInformation.itemType = "Node";
                    memberFieldFunctionTreeNode.Text = "Node";
                    memberFieldFunctionTreeNode.Tag = memberFieldFunctionTreeNodeInformation;
                    parentTreeNode.Nodes.Add(memberFieldFunctionTreeNode);
                }
            
                else if (treeNodeInformation.itemType == "Assemblies" && treeNodeInformation.isExpandedOnce == false)
                {
                    // The caller opens the connection, because
                    // getTheNodesInTheVersionWithTypeAndAppend queries without opening or closing
                    // it; the connection is closed again once the nodes are built.
                    treeNodeInformation.isExpandedOnce = true;
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                 
                    // addDummy is false, so the listed assemblies are leaves here, unlike the
                    // hierarchical route where each assembly expands into namespaces.
                    getTheNodesInTheVersionWithTypeAndAppend("Assembly", treeNodeInformation, parentTreeNode, false);
                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                }
                
                else if (treeNodeInformation.itemType == "Namespaces" && treeNodeInformation.isExpandedOnce == false) {
                    treeNodeInformation.isExpandedOnce = true;
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                 
                    getTheNodesInTheVersionWithTypeAndAppend("Namespace", treeNodeInformation, parentTreeNode, false);
                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                }
                
                else if (treeNodeInformation.itemType == "Types" && treeNodeInformation.isExpandedOnce == false)
                {
                    treeNodeInformation.isExpandedOnce = true;
                    StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                 
                    getTheNodesInTheVersionWithTypeAndAppend("Type", treeNodeInformation, parentTreeNode, false);
                    StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                }
            }

            
        }

        /// <summary>
        /// Appends one node per row of type for the project. The type string is both the table
        /// queried by dispatchWithType and the itemType stored on each child, so it must name a
        /// table with Label and NodeID columns, e.g. "Assembly". The caller must have the
        /// connection open.
        /// </summary>
        private void getTheNodesInTheVersionWithTypeAndAppend(string type,TreeNodeInformation parentTreeNodeInformation,TreeNode parentTreeNode,bool addDummy) {
            
            dispatchWithType(type, parentTreeNodeInformation.projectId);
            IEnumerable<DataRow> tableValueRows = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select values;
            foreach (DataRow valueRow in tableValueRows)
            {
                TreeNodeInformation typeTreeNodeInformation = new TreeNodeInformation(false);
                TreeNode typeTreeNode = new TreeNode();
                typeTreeNode.ContextMenuStrip = this.compareMenuStrip;
                typeTreeNode.Text = valueRow["Label"].ToString();
                // Copies project id, name and version from the parent so that compare and
                // double-click on the child know which project version it belongs to.
                getTreeNodeInformationFromParent(ref parentTreeNodeInformation, ref typeTreeNodeInformation);
                typeTreeNodeInformation.itemType = type;
                // databaseId holds the row's node id; the Compare menu later reads it to find the
                // node's FullPath.
                typeTreeNodeInformation.databaseId = Convert.ToInt32(valueRow["NodeID"].ToString());
                if(addDummy) typeTreeNode.Nodes.Add(dummyNode());
                if (type == "Assembly") {
                    typeTreeNode.ContextMenuStrip = this.compareMenuStrip;
                }
                typeTreeNode.Tag = typeTreeNodeInformation;
                parentTreeNode.Nodes.Add(typeTreeNode);
            }

        }

        /// <summary>
        /// Copies the three project identity fields from parent to child; itemType and databaseId
        /// are left for the caller to set.
        /// </summary>
        private void getTreeNodeInformationFromParent(ref TreeNodeInformation parentTreeNodeInformation,ref TreeNodeInformation treeNodeInformation) {
            treeNodeInformation.projectId = parentTreeNodeInformation.projectId;
            treeNodeInformation.projectName = parentTreeNodeInformation.projectName;
            treeNodeInformation.version = parentTreeNodeInformation.version;
        }

        /// <summary>
        /// Adds one child per row whose ParentID equals the expanded node's databaseId, reading
        /// from the table named by itemTypeToAdd. Example: itemTypeToAdd "Namespace" with
        /// databaseId 42 runs SELECT Namespace.Label,Namespace.NodeID From Namespace WHERE
        /// Namespace.ParentID=42. The children get itemType and databaseId but no project name,
        /// version or id.
        /// </summary>
        private void expandTo(string itemTypeToAdd, TreeNode parentTreeNode)
        {
            int databaseId = ((TreeNodeInformation)parentTreeNode.Tag).databaseId;
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            string query = String.Format("SELECT {0}.Label,{0}.NodeID From {0} WHERE {0}.ParentID={1}",
                itemTypeToAdd, databaseId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
            IEnumerable<DataRow> tableRowEnumerator = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select values;
            foreach (DataRow row in tableRowEnumerator)
            {

                TreeNode newTreeNode = new TreeNode();
                newTreeNode.Text = row["Label"].ToString();
                TreeNodeInformation newInformation = new TreeNodeInformation();
                newInformation.databaseId = Convert.ToInt32(row["NodeID"].ToString());
                newInformation.itemType = itemTypeToAdd;
                // Every type except Type gets a placeholder so it can expand further; Type rows
                // become leaves.
                if (itemTypeToAdd != "Type") //since this is a hierarchical structure there is always a new dummy,
                                            // in the types case assembly class and Package classes are not dummied
                {   
                    newTreeNode.Nodes.Add(dummyNode());
                }
                newTreeNode.Tag = newInformation;
                parentTreeNode.Nodes.Add(newTreeNode);
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }
        
        /// <summary>
        /// Builds one version node per row of the query, which must return a Version column. The
        /// project node's own text becomes the projectName of each version, so it has to equal the
        /// stored project name.
        /// </summary>
        private void getProjectNodeAndExpand(TreeNode parentTreeNode,string query)
        {
                ((TreeNodeInformation)parentTreeNode.Tag).isExpandedOnce = true;//must be true to avoid infinite loop
                StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
                StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);
                DataTable tempDataTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
                IEnumerable<DataRow> tableValueRows = from values in tempDataTable.AsEnumerable() select values;
                foreach (DataRow valueRow in tableValueRows)
                {
                    TreeNode newTreeNode = new TreeNode();
                    newTreeNode.Text = valueRow["Version"].ToString();
                    
                    
                    // Version nodes use the context menu holding Delete, which removes the whole
                    // project version.
                    newTreeNode.ContextMenuStrip = this.treeNodeVersionContextMenu;
                    
                    TreeNodeInformation newInformation = new TreeNodeInformation();
                    setVersionInformation(ref newInformation,parentTreeNode.Text,newTreeNode.Text);
                    newInformation.itemType = "Version";
                    
                    newTreeNode.Tag = newInformation;
                    // The H and N children are attached at once, with no placeholder, so a version
                    // node expands without any query.
                    addNodesToVersion(ref newTreeNode,newInformation);
                    parentTreeNode.Nodes.Add(newTreeNode);
                }
                StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }

        /// <summary>
        /// Sets the identity fields that H and N copy from a version node; the caller sets itemType
        /// to the same value again.
        /// </summary>
        private void setVersionInformation(ref TreeNodeInformation treeNodeInformation, string projectName, string version) {
            treeNodeInformation.version = version;
            treeNodeInformation.projectName = projectName;
            treeNodeInformation.itemType = "Version";
        }

        /// <summary>
        /// H leads to the parent-filtered hierarchy and N to the flat lists. Neither stores a
        /// project id, so the H and N branches of the dispatcher look it up from name and version
        /// on first expansion.
        /// </summary>
        private void addNodesToVersion(ref TreeNode treeNode, TreeNodeInformation parentTreeNodeInformation) {
            TreeNode hNode = new TreeNode();
            hNode.Text = "H";
            TreeNodeInformation information = new TreeNodeInformation();
            information.version = parentTreeNodeInformation.version;
            information.projectName = parentTreeNodeInformation.projectName;
            information.itemType ="H";
            hNode.Tag = information;
            hNode.Nodes.Add(dummyNode());
            treeNode.Nodes.Add(hNode);
            
            TreeNode nNode = new TreeNode();
            nNode.Text = "N";
            TreeNodeInformation nodeInformation = new TreeNodeInformation();
            nNode.Tag = nodeInformation;
            // This flag routes N nodes to the flat branch of the dispatcher.
            nodeInformation.isHierarchical = false;
            nodeInformation.version= parentTreeNodeInformation.version;
            nodeInformation.projectName = parentTreeNodeInformation.projectName;
            nodeInformation.itemType ="N";
            nNode.Nodes.Add(dummyNode());
            treeNode.Nodes.Add(nNode);
            
            
        }

        /// <summary>
        /// Builds the placeholder child; isDummy is the only marker AfterExpand checks before
        /// removing it. Its Tag holds a fresh TreeNodeInformation, so code that casts a child's Tag
        /// does not meet a null.
        /// </summary>
        private TreeNode dummyNode(){

            TreeNode newTreeNode = new TreeNode();
            TreeNodeInformation information = new TreeNodeInformation();
            information.isDummy = true;
            newTreeNode.Tag = information;
            return newTreeNode;
        }

        /// <summary>
        /// Opens a view for the double-clicked node. The node's tag object itself is stored in
        /// ProgramInfo.clickedTreeNodeInformation so the form opened here can read it. Graph tabs
        /// are titled label,version, e.g. "Assemblies,1.0"; for a Node group the comma is absent,
        /// giving "Node1.0". Types with no branch, such as H, N or Project, open nothing, yet the
        /// log line is still written.
        /// </summary>
        private void projectsTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {   

            TreeNode selectedNode = e.Node;
            TreeNodeInformation tempTreeNodeInformation = (TreeNodeInformation)selectedNode.Tag;
            ProgramInfo.clickedTreeNodeInformation = tempTreeNodeInformation;
            GUIItems.logTextBox.AppendText(Environment.NewLine + "Waiting to Compare, Please Wait");
            
            
            if (tempTreeNodeInformation.itemType == "Assemblies") {
                
                Form assembliesGraphForm = new GraphDisplay();
                openFormInPanel(assembliesGraphForm,selectedNode.Text + "," + tempTreeNodeInformation.version);
            }
            
            else if (tempTreeNodeInformation.itemType == "Namespaces") {
                
                Form namespaceGraphForm = new GraphDisplay();
                openFormInPanel(namespaceGraphForm, selectedNode.Text + "," + tempTreeNodeInformation.version);
            }
            
            else if (tempTreeNodeInformation.itemType == "Namespace")
            {
                
                Form namespaceGraphForm = new GraphDisplay();
                openFormInPanel(namespaceGraphForm, selectedNode.Text + "," + tempTreeNodeInformation.version);
            }
            else if (tempTreeNodeInformation.itemType == "Assembly")
            {
                
                Form namespaceGraphForm = new GraphDisplay();
                openFormInPanel(namespaceGraphForm, selectedNode.Text + "," + tempTreeNodeInformation.version);
            }
            else if (tempTreeNodeInformation.itemType == "Type") { 
                Form namespaceGraphForm = new GraphDisplay();
                openFormInPanel(namespaceGraphForm, selectedNode.Text + "," + tempTreeNodeInformation.version);
            }

            else if (tempTreeNodeInformation.itemType == "Types")
            {
                Form namespaceGraphForm = new GraphDisplay();
                openFormInPanel(namespaceGraphForm, selectedNode.Text + "," + tempTreeNodeInformation.version);
            }
            else if (tempTreeNodeInformation.itemType == "Node")
            {
                Form namespaceGraphForm = new GraphDisplay();
                openFormInPanel(namespaceGraphForm, selectedNode.Text + tempTreeNodeInformation.version);
            }
            
            else if (tempTreeNodeInformation.itemType == "Version") {
                // tempTreeNodeInformation and ProgramInfo.clickedTreeNodeInformation are the same
                // object, so this also stores the project id on the node's tag before
                // VersionInformation opens. Example title for project Foo version 2: "IFoo:(2)".
                ProgramInfo.clickedTreeNodeInformation.projectId = getProjectId(tempTreeNodeInformation.projectName, tempTreeNodeInformation.version, ProgramInfo.userID);
                Form versionInformationBrowserForm = new VersionInformation();
                openFormInPanel(versionInformationBrowserForm, "I" + ProgramInfo.clickedTreeNodeInformation.projectName + ":(" + ProgramInfo.clickedTreeNodeInformation.version + ")");
            }

        }

        /// <summary>
        /// Works on projectsTreeView.SelectedNode, which NodeMouseClick sets on any click,
        /// right-click included, so the context menu acts on the node under the mouse. The project
        /// id is looked up before the confirmation dialog, and nothing is deleted unless the user
        /// answers Yes.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode treeNodeToBeDeleted = projectsTreeView.SelectedNode;
            TreeNodeInformation treeNodeInformation = (TreeNodeInformation)treeNodeToBeDeleted.Tag;
            int treeNodeProjectId = getProjectId(treeNodeInformation.projectName,treeNodeInformation.version,ProgramInfo.userID);
            DialogResult dlgresult = MessageBox.Show("Are you sure you want to delete that item? ", "Delete", MessageBoxButtons.YesNo);
            
            if (dlgresult == DialogResult.Yes) {
                deleteProjectWithId(treeNodeProjectId);
                GUIItems.updateTreeView();
            }
        }
        
        /// <summary>
        /// Deletes a project version bottom-up: first each link's LinkCategory rows and then the
        /// link, then each node's row in its kind-specific table and the node, and finally the
        /// Project row. Ids are gathered into lists first, so the deletes do not run while a query
        /// result is still being read.
        /// </summary>
        private void deleteProjectWithId(int projectId) {
            string sqlQuery = string.Format("SELECT link.ID FROM link WHERE link.PID={0}", projectId);
            List<int> linkIdKeyList = new List<int>();
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(sqlQuery);
            DataTable temporaryTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
            IEnumerable<DataRow> temporaryTableRows = temporaryTable.AsEnumerable();
            
            foreach(DataRow row in temporaryTableRows){
                int linkIdKey = Convert.ToInt32(row["ID"].ToString()); 
                linkIdKeyList.Add(linkIdKey);
            }
            
            foreach (int id in linkIdKeyList) {
                sqlQuery = string.Format("DELETE FROM LinkCategory WHERE LinkCategory.LinkID={0}",id);
                StaticDatabaseHandler.databaseHandler.query(sqlQuery);
                sqlQuery = string.Format("DELETE FROM Link WHERE Link.ID={0}",id);
                StaticDatabaseHandler.databaseHandler.query(sqlQuery);
            }
            
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            
            sqlQuery = string.Format("SELECT  node.ID, node.Kind FROM node WHERE node.PID={0}", projectId);
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(sqlQuery);
            DataTable tables = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];
            IEnumerable<DataRow> temporaryTableRow = tables.AsEnumerable();
            List<DeleteNodeInformation> deleteNodeInformationList = new List<DeleteNodeInformation>();
            
            foreach(DataRow temporaryRow in temporaryTableRow){
                DeleteNodeInformation deleteNodeInformation = new DeleteNodeInformation();
                deleteNodeInformation.id = Convert.ToInt32(temporaryRow["ID"].ToString());
                // The node's Kind value is mapped through Mapper.mappingHash to the table that
                // holds that kind's details.
                deleteNodeInformation.tableName = Mapper.mappingHash[temporaryRow["Kind"]].ToString();
                deleteNodeInformationList.Add(deleteNodeInformation);
            }
            
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            
            foreach (DeleteNodeInformation deleteNodeInformation in deleteNodeInformationList)
            {
                // Example: a node with id 17 whose Kind maps to Assembly runs DELETE FROM Assembly
                // WHERE Assembly.nodeID=17 and then DELETE FROM node WHERE node.ID=17, so the
                // detail row goes before its node row.
                sqlQuery = string.Format("DELETE FROM {0} WHERE {0}.nodeID={1}",deleteNodeInformation.tableName, deleteNodeInformation.id);
                StaticDatabaseHandler.databaseHandler.query(sqlQuery);
                sqlQuery = string.Format("DELETE FROM node WHERE node.ID={0}", deleteNodeInformation.id);
                StaticDatabaseHandler.databaseHandler.query(sqlQuery);
            }

            // The Project row goes last, after every link and node that carries its id in PID.
            sqlQuery = string.Format("DELETE FROM Project WHERE ID = {0} ", projectId);
            StaticDatabaseHandler.databaseHandler.query(sqlQuery);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }

        private void projectsTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not select a node on right-click by itself; selecting here lets the
            // Delete and Compare handlers read the right node.
            projectsTreeView.SelectedNode = e.Node;
        }
        
        /// <summary>
        /// Returns the FullPath of the node with this id, or "N/A" when there is none. It neither
        /// opens nor closes the shared connection.
        /// </summary>
        private String getFullPathFromDatabaseId(int databaseID)
        {
            string selectFullPathOfNodes = string.Format("SELECT Node.FullPath FROM Node WHERE Node.ID={0}",databaseID);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(selectFullPathOfNodes);
            IEnumerable<DataRow> temporaryRowEnumerator = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select values;
            if (temporaryRowEnumerator.Count() != 0)
                return (temporaryRowEnumerator.ElementAt(0)["FullPath"].ToString());
            return "N/A";
        }
        /// <summary>
        /// Removes Compare submenu items from the end while more than one remains, so only the
        /// first, the disabled N/A entry, survives. Example with 4 items: indexes 3, 2 and 1 are
        /// removed, then the count is 1 and the loop stops.
        /// </summary>
        private void deleteCompareToolStripMenuItem() {
            for (int i = compareToolStripMenuItem.DropDownItems.Count; i > 0 && compareToolStripMenuItem.DropDownItems.Count>1; i--)
            {
                compareToolStripMenuItem.DropDownItems.RemoveAt(i - 1);
            }
        }
     
        /// <summary>
        /// Rebuilds the Compare submenu each time it opens. For a single item such as an Assembly,
        /// Namespace or Type, it lists other versions of the same project that contain a node with
        /// the same FullPath; for a group node (Assemblies, Namespaces, Types, Node) it lists every
        /// other version of the project.
        /// </summary>
        private void compareToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            
            deleteCompareToolStripMenuItem();
            TreeNode selectedTreeNode = projectsTreeView.SelectedNode;
            TreeNodeInformation treeNodeInformation = (TreeNodeInformation)selectedTreeNode.Tag;
            if (treeNodeInformation.itemType != "Assemblies" && 
                treeNodeInformation.itemType != "Namespaces" && 
                treeNodeInformation.itemType != "Types" && 
                treeNodeInformation.itemType != "Node")
            {
                // projectId is re-derived from name and version because tags built on the
                // hierarchical route may lack it.
                treeNodeInformation.isContextMenuExpanded = true;
                string projectName = treeNodeInformation.projectName;
                string version = treeNodeInformation.version;
                int projectId = getProjectId(projectName, version, ProgramInfo.userID);
                int databaseId = treeNodeInformation.databaseId;
                String fullPath = getFullPathFromDatabaseId(databaseId);
                // The subquery keeps projects that own a node with the same FullPath, and the
                // outer filter drops the current version by its version string. Example: an
                // assembly in version 1.0 lists 2.0 only if 2.0 has a node with that FullPath.
                string temporaryQuery = string.Format("SELECT Project.Version,Project.ID FROM Project WHERE " +
                                                      "Project.Name='{0}'AND Project.Version <> '{1}' " +
                                                      "AND Project.ID IN(SELECT node.PID " +
                                                      "FROM node WHERE node.FullPath='{2}' AND Project.UserID={3})", escapeSqlValue(projectName), escapeSqlValue(version), escapeSqlValue(fullPath), ProgramInfo.userID);
                
                StaticDatabaseHandler.databaseHandler.queryAndFillDataset(temporaryQuery);
                IEnumerable<DataRow> temporaryDataRows = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable()select values;
                
                foreach (DataRow temporaryRow in temporaryDataRows)
                {
                    var newToolStrip = new ToolStripMenuItem();
                    newToolStrip.Click += new EventHandler(toolStripMenuItem_Click);
                    ToolStripMenuInformation information = new ToolStripMenuInformation();
                    // compareSingle tells the click handler to find the left-hand node by fullPath
                    // and use its label in the tab title.
                    information.compareSingle = true;
                    information.compareTypes = treeNodeInformation.itemType.ToString();
                    information.fullPath = fullPath;
                    information.projectId = projectId;
                    information.compareProjectId = Convert.ToInt32(temporaryRow["ID"].ToString());
                    newToolStrip.Tag = information;
                    version = temporaryRow["Version"].ToString();
                    newToolStrip.Text = version;
                    compareToolStripMenuItem.DropDownItems.Add(newToolStrip);
                }
            }
            else
            {
                
                string type = "";
                if (treeNodeInformation.itemType == "Assemblies" ||
                    treeNodeInformation.itemType == "Namespaces" ||
                    treeNodeInformation.itemType == "Types" ||
                    treeNodeInformation.itemType == "Node")
                {
                   // The plural group label becomes the singular type name stored on each menu
                   // entry, e.g. "Types" becomes "Type".
                   type = singleTypeNames[treeNodeInformation.itemType];
                   compareTypes(type,treeNodeInformation, false);
                }
            }
        }

        /// <summary>
        /// Adds one Compare entry for every other version of the same project name owned by the
        /// current user, excluding the current one by id rather than by version string. It does not
        /// clear the submenu itself; the DropDownOpened handler clears it first.
        /// </summary>
        public void compareTypes(string type,TreeNodeInformation treeNodeInformation,bool compareSingle)
        {
            string projectName = treeNodeInformation.projectName;
            string version = treeNodeInformation.version;
            int projectId = getProjectId(projectName, version, ProgramInfo.userID);
            string temporaryQuery = string.Format("SELECT Project.Version,Project.ID FROM Project WHERE Project.Name='{0}' AND Project.ID<>{1} AND Project.UserID={2}", escapeSqlValue(projectName),projectId,ProgramInfo.userID);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(temporaryQuery);
            IEnumerable<DataRow> temporaryDataRows = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable()select values;
            foreach (DataRow temporaryRow in temporaryDataRows)
            {
                var newToolStrip = new ToolStripMenuItem();
                newToolStrip.Click += new EventHandler(toolStripMenuItem_Click);
                ToolStripMenuInformation information = new ToolStripMenuInformation();
                information.compareTypes = type;
                information.compareSingle = compareSingle;
                information.compareProjectId = Convert.ToInt32(temporaryRow["ID"].ToString());
                information.projectId = projectId;
                newToolStrip.Tag = information;
                version = temporaryRow["Version"].ToString();
                newToolStrip.Text = version;
                compareToolStripMenuItem.DropDownItems.Add(newToolStrip);
            }
        
        }
        /// <summary>
        /// Builds the comparison request for the chosen version and opens CompareComponentsForm in
        /// a tab. The left side is the version the node belongs to, the right side the version
        /// chosen in the menu. The menu entry's tag is kept in
        /// ProgramInfo.clickedToolStripMenuInformation.
        /// </summary>
        private void toolStripMenuItem_Click(object sender,EventArgs e) {
            ToolStripMenuItem clickedToolStrip = (ToolStripMenuItem)sender;
            ProgramInfo.clickedToolStripMenuInformation =  (ToolStripMenuInformation)clickedToolStrip.Tag; 
                               
            string label = "";
            CompareComponentInformation compareComponentInformation = new CompareComponentInformation();
            if (ProgramInfo.clickedToolStripMenuInformation.compareSingle)
            {
                // The left node is found again by FullPath inside the left project; when none is
                // found the id is -1 and the label becomes "N/A".
                int leftId = getIdFromFullPath(ProgramInfo.clickedToolStripMenuInformation.projectId, ProgramInfo.clickedToolStripMenuInformation.fullPath);
                label = getLabelFromDatabaseId(leftId);
                compareComponentInformation.fullPath = ProgramInfo.clickedToolStripMenuInformation.fullPath;
            }
            else
            {
                
                // Group comparisons have no single node, so the tab title shows "Multiple" and
                // fullPath stays unset.
                label = "Multiple";
            }
            
            Project projectNameInformationLeft = getProjectNameAndInformationFromId(ProgramInfo.clickedToolStripMenuInformation.projectId);
            Project projectNameInformationRight = getProjectNameAndInformationFromId(ProgramInfo.clickedToolStripMenuInformation.compareProjectId);
            compareComponentInformation.leftVersion = projectNameInformationLeft.version;
            compareComponentInformation.rightVersion = projectNameInformationRight.version;
            compareComponentInformation.projectName = projectNameInformationLeft.name;
            // Only the first letter of the type name is passed on, e.g. "Assembly" gives "A" and
            // "Type" gives "T"; both "Namespace" and "Node" give "N".
            compareComponentInformation.compareType = ProgramInfo.clickedToolStripMenuInformation.compareTypes.ElementAt(0).ToString();
            // The request is attached to the menu information before the compare form is
            // constructed. Example title: type Assembly, project Foo, label Core, versions 1.0 and
            // 2.0 gives "A,Foo,Core (1.0|2.0 )".
            ProgramInfo.clickedToolStripMenuInformation.compareComponentInformation = compareComponentInformation;
           
            Form versionDiffForm = new CompareComponentsForm();
            openFormInPanel(versionDiffForm, ProgramInfo.clickedToolStripMenuInformation.compareTypes.ElementAt(0).ToString()+","+projectNameInformationLeft.name+"," + label+" ("+projectNameInformationLeft.version+"|"+projectNameInformationRight.version+" )");
        }

        /// <summary>
        /// Leaves the rows in the handler's dataset for the caller to read. type is formatted in as
        /// the table name, e.g. "Type" with project 5 runs SELECT Type.Label,Type.NodeID FROM Type
        /// WHERE Type.NodeID IN(SELECT node.ID FROM node WHERE node.PID=5).
        /// </summary>
        private void dispatchWithType(string type,int projectId)
        {
            string temporaryQuery = "";
            temporaryQuery = string.Format("SELECT {0}.Label,{0}.NodeID FROM {0} WHERE {0}.NodeID IN(SELECT node.ID FROM node WHERE node.PID={1})", type, projectId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(temporaryQuery);
        }
       
        /// <summary>
        /// Returns the name and version for a project id; when no row matches, a new Project is
        /// returned with those fields untouched.
        /// </summary>
        private Project getProjectNameAndInformationFromId(int projectId) {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            string temporaryQuery = string.Format("SELECT Project.Name,Project.Version FROM Project WHERE Project.ID={0}",projectId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(temporaryQuery);
            IEnumerable<DataRow> temporaryRowEnumerator = from value in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select value;
            Project temporaryProject = new Project ();
            if (temporaryRowEnumerator.ElementAtOrDefault(0) != null) {
                temporaryProject.name = temporaryRowEnumerator.ElementAt(0)["Name"].ToString();
                temporaryProject.version =temporaryRowEnumerator.ElementAt(0)["Version"].ToString();

            }

            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            return temporaryProject;
        }

        /// <summary>
        /// Keeps the first character and every later uppercase character, e.g. "treeNodeView" gives
        /// "tNV" and "HttpClient" gives "HC". The first character is always kept, so the result is
        /// empty only for an empty input, which is then returned as it is.
        /// </summary>
        private string getAbbreviation(string str)
        {
            string result = "";
            bool first = true;
            foreach (char c in str)
            {
                if (Char.IsUpper(c))
                    result = result + c;
                else if (first)
                    result = result + c;

                first = false;
            }
            if (result == "") return str;
            return result;
        }

        /// <summary>
        /// The connection is closed before the row is read; this works because the DataSet keeps
        /// its rows after the connection is gone. Returns "N/A" when no node has this id, e.g. for
        /// -1.
        /// </summary>
        private String getLabelFromDatabaseId(int databaseId) {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            string temporaryQuery = String.Format("SELECT node.Label FROM node WHERE node.ID={0}", databaseId);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(temporaryQuery);
            IEnumerable<DataRow> temporaryRowEnumerator = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select values;
            if (temporaryRowEnumerator.ElementAtOrDefault(0) != null)
            {
                StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                return temporaryRowEnumerator.ElementAt(0)["Label"].ToString();
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            return "N/A";
        }
        
        
        /// <summary>
        /// Returns the id of the node with this FullPath inside the given project, or -1 when there
        /// is none; if several match, the first row is used.
        /// </summary>
        private int getIdFromFullPath(int projectID,string fullPath) {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            string temporaryQuery = string.Format("SELECT node.ID FROM node WHERE node.FullPath='{0}' AND node.PID={1}", escapeSqlValue(fullPath), projectID);
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(temporaryQuery);
            IEnumerable<DataRow> temporaryRowEnumerator = from values in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].AsEnumerable() select values;
            if (temporaryRowEnumerator.Count() > 0)
            {
                StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
                return Convert.ToInt32(temporaryRowEnumerator.ElementAt(0)["ID"]);
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            return -1;
        }

        private void menuScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The handler stays null when no database was ever chosen, so the closing call is
            // skipped in that case.
            if(StaticDatabaseHandler.databaseHandler != null)
                StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
        }

    }
}
