using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace Parser
{
    public partial class LoadProjects : Form
    {
        /// <summary>
        /// Rows are appended in the order types are first checked, and the printout depends on rows
        /// of one type staying next to each other.
        /// </summary>
        List<DatabaseNodeRow> databaseNodeRowList;                                                                                 //dynamic list containing all types which will be visualized by the graph such as classes, Structs, delegates etc.
        /// <summary>
        /// Maps each type name to whether its rows were already fetched, so checking a type again
        /// only flips visibility instead of adding duplicate rows.
        /// </summary>
        Hashtable addedToList;                                                                                                      //hashmap which checks if we have previous added the nodes from the databse if not then preceed with the visualization
        /// <summary>
        /// Stays -1 until a project is loaded; getProjectID also returns -1 when no match is found.
        /// </summary>
        int projectId = -1;                                                                                                         //current loaded project ID

        #region Initialization

        public LoadProjects()                                                                                                           //initialize the GUI loaded from the designer tool
        {
            InitializeComponent();
            updateProjects();
        }

        /// <summary>
        /// Clearing the version list too keeps a stale version from being paired with a different
        /// name.
        /// </summary>
        private void updateProjects()                                                                                                   //retrieves the projects from the database
        {
            projectNameCombobox.Items.Clear();                                                                                          //clear previous entries of the combobox
            projectVersionCombobox.Items.Clear();                                                                                       //clear previous entries of the combobox
            string query = string.Format("SELECT DISTINCT Project.Name From Project WHERE Project.UserID={0}", ProgramInfo.userID);    //query method to get the names of the projects which where created by the current logged in user
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open database connection
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);                                                           //query and fill data set
            DataTable projectNameTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];                                                 //get dataset table
            EnumerableRowCollection<DataRow> nameQuery = from names in projectNameTable.AsEnumerable() select names;            //use linq to get all names from the database
            foreach (DataRow row in nameQuery)                                                                                          //for every returned row from linq query
            {
                projectNameCombobox.Items.Add(row["Name"]);                                                                             //retrieve the name of the project and add to the combobox
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                            //close databse connection   
        }

        #endregion

        #region Events

        private void projectNameCombobox_SelectedIndexChanged(object sender, EventArgs e)                                               //Event: if one of the project name in the combobox has changd then update the version combobox
        {
            projectVersionCombobox.Items.Clear();                                                                                       //clear the version combobox
            // Throws if nothing is selected; with the DropDownList style this event only fires
            // after a real selection.
            string name = projectNameCombobox.SelectedItem.ToString();                                                                  //get the currently selected name of the project in the combobox
            // The name is escaped because it is user data placed inside quotes. Only the current
            // user's versions are listed.
            string query = string.Format("SELECT Project.Version FROM Project WHERE Project.Name='{0}' AND Project.UserID={1}", MySqlHelper.EscapeString(name), ProgramInfo.userID);                        //query Method which selects all versions where the name is specified by the user same as the combobox
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open database connection
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);                                                           //query and fill the result set
            DataTable projectVersionTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];                                              //get datatable from resultset
            EnumerableRowCollection<DataRow> versionQuery = from version in projectVersionTable.AsEnumerable() select version;  //use linq to query the row collection to only display the version such as (0.9.0.0 etc) 
            foreach (DataRow row in versionQuery)                                                                                       //for each row returned by linq                
            {
                projectVersionCombobox.Items.Add(row["Version"]);                                                                       //retrieve the version and add to the combobox
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                            //close the databse connection
        }

        /// <summary>
        /// Both comboboxes must have a selection or SelectedItem.ToString() throws. Reloading
        /// resets the row list and all fetched flags, so the type checkboxes must be rechecked to
        /// fill it again.
        /// </summary>
        private void loadProjectsButton_Click(object sender, EventArgs e)                                                               //Event: if the Load/Reload button has been clicked then proceed with the loading
        {
            databaseNodeRowList = new List<DatabaseNodeRow>();                                                                          //assign the dynamic list to a new dynamic list
            projectNameLabel.Text = projectNameCombobox.SelectedItem.ToString();                                                        //show load project name in the gui
            projectVersionLabel.Text = projectVersionCombobox.SelectedItem.ToString();                                                      //show the loaded project version in the gui
            this.projectId = getProjectID();                                                                                            //retrieve the project id from the database and store it on the local project id variable
            projectIdLabel.Text = this.projectId.ToString();                                                                            //display the local project ID
            addedToList = new Hashtable();                                                                                              //instantiate adding hashmap
            // These keys must match the checkbox item texts exactly, since the ItemCheck handler
            // casts addedToList[text] to bool and a missing key would give null and throw.
            addedToList.Add("Method", false);                                                                                           //add a list item which represent the method has not been stored in the list yet
            addedToList.Add("Property", false);                                                                                         //add a list item which represent the Property has not been stored in the list yet
            addedToList.Add("Field", false);                                                                                            //add a list item which represent the Field has not been stored in the list yet
            addedToList.Add("Class", false);                                                                                            //add a list item which represent the Class has not been stored in the list yet
            addedToList.Add("Delegate", false);                                                                                         //add a list item which represent the Delegate has not been stored in the list yet
            addedToList.Add("Enum", false);                                                                                             //add a list item which represent the Enum has not been stored in the list yet
            addedToList.Add("Event", false);                                                                                            //add a list item which represent the Event has not been stored in the list yet
            addedToList.Add("Interface", false);                                                                                        //add a list item which represent the Interface has not been stored in the list yet
            addedToList.Add("Struct", false);                                                                                           //add a list item which represent the Struct has not been stored in the list yet
            addedToList.Add("Namespace", false);                                                                                        //add a list item which represent the Namespace has not been stored in the list yet
            addedToList.Add("Assembly", false);                                                                                         //add a list item which represent the Assembly has not been stored in the list yet
            typeCheckBoxes.Enabled = true;                                                                                              //enable checkbox for type checkbox
        }

        /// <summary>
        /// The first matching row wins if a name, version and user are stored more than once.
        /// </summary>
        private int getProjectID()                                                                                                      //Returns the project ID by requesting the name, version and current logged in user ID
        {
            string projectName = projectNameCombobox.SelectedItem.ToString();                                                           //retrieve the currently selected name of the project from the combobox
            string projectVersion = projectVersionCombobox.SelectedItem.ToString();                                                     //retrieve the currently selected version of the project from the combobox
            // There is no space before AND, so the query reads "...'name'AND ..."; it relies on
            // the closing quote to separate the tokens.
            string query = string.Format("SELECT ID FROM Project Where Project.Name='{0}'" +
                    "AND Project.Version='{1}' AND Project.UserID={2}", MySqlHelper.EscapeString(projectName), MySqlHelper.EscapeString(projectVersion), ProgramInfo.userID);                   //perform query for project ID from the database using the specified name of the project, version of the project and the current logged in user
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open database connection
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);                                                           //query and fill result set
            DataTable idResult = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];                                                         //extract the returned datatable from the result set
            int projectId = -1;                                                                                                         //initialize temp project ID
            if (idResult.Rows.Count != 0)                                                                                               //if the returned result is not empty
            {
                DataRow row = idResult.Rows[0];                                                                                         //get the first row out of many which is the id
                projectId = Convert.ToInt32(row["ID"]);                                                                                 //convert the string to integer and store it
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                            //close the database connection
            return projectId;

        }
        /// <summary>
        ///     method which fills the dynamic list with the data retrieved from the database, which will be used to visualize the Entities
        ///     If the table name differs from the item type, only nodes of that kind are retrieved from the shared table
        /// </summary>
        /// <param name="itemType"></param>
        /// <param name="tableName"></param>
        /// <param name="projectID"></param>
        private void getNodesFromTables(string itemType, string tableName, int projectID)                                       
        {
            string itemQuery;                                                                                                           //temp string for the query
            // Compared case-insensitively, so the same type name in a different case still counts
            // as a dedicated table. A shared table such as one holding several member kinds is
            // filtered by Node.Kind instead.
            if (tableName.ToUpper() == itemType.ToUpper())                                                                              //If the table name is the same as the item type then proceed
            {
                // Table names cannot be bound as parameters, so tableName must come only from the
                // Mapper table and never from user text.
                itemQuery = string.Format("SELECT * FROM {0} WHERE {0}.NodeID IN(SELECT ID FROM Node WHERE Node.PID={1}) ", tableName,      //select all needed data from the table with the specified name togther wth the project ID
                projectID);
            }
            else
            {
                itemQuery = string.Format("SELECT * FROM {0} WHERE {0}.NodeID IN(SELECT ID FROM Node WHERE Node.PID={1} AND Kind='{2}') ", tableName,      //query restricted to nodes of the specified kind
                projectID, itemType);
            }
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open datbase connection
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(itemQuery);                                                       //query and fill the result set
            DataTable table = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];                                                             //extract the returned data table
            EnumerableRowCollection<DataRow> query = from method in table.AsEnumerable() select method;                         //use linq to retrieve the rows from the table
            foreach (DataRow itemRow in query)                                                                                              //for each row in the returned linq query
            {
                DatabaseNodeRow dbExtractor = new DatabaseNodeRow();                                                                    //instantiate new datarow 
                // A missing or empty Label column becomes "Not available", so rows without a label
                // are still listed.
                dbExtractor.label = getAttributeValue(itemRow, "Label", "Not available");                                             //retrieve values from the row containing the label
                dbExtractor.visibility = true;                                                                                          //set the visibility
                // Falling back to itemType keeps the row's type equal to the checkbox text, which
                // the enable and disable loops compare against.
                dbExtractor.type = getAttributeValue(itemRow, "Kind", itemType);                                                       //get the value from the kind attribute (Class, Method , Field etc) 
                dbExtractor.tableType = tableName;                                                                                      //get the tablename which is the entity type
                databaseNodeRowList.Add(dbExtractor);                                                                                   //add the databaserow to the list
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                                //close the database connection

        }

        /// <summary>
        /// An empty string counts as unset as well as a missing column. DBNull also ends up as the
        /// replacement, because its ToString() is empty.
        /// </summary>
        private string getAttributeValue(DataRow row, string attribute, string replacement)                                                 //Method which checks if the specified attribute is set in the specified row, otherwise use replacement attribute
        {
            string extractedValue = replacement;
            if ((row.Table.Columns.Contains(attribute)) && row[attribute].ToString() != "")
            {
                extractedValue = row[attribute].ToString();
                return extractedValue;
            }
            else
            {
                return extractedValue;
            }

        }

        /// <summary>
        /// Headers are printed whenever the type changes between consecutive visible rows. If types
        /// were interleaved, the same header would appear more than once, e.g. Class, Method, Class
        /// gives three headers.
        /// </summary>
        private void printItemsToTextBox()                                                                                              //method which updates the entity list where all items are printed that will appear in the graph
        {
            displayTextBox.Text = "";                                                                                                   //clear the textbox
            string currentType = "";                                                                                                    //temp type which will hold the current type
            string beforeType = "";                                                                                                     //temp type which will hold the previous type
            foreach (DatabaseNodeRow databaseNode in databaseNodeRowList)                                                               //for each node row containing all information about the node in the database
            {
                if (databaseNode.visibility == true)                                                                                    //if the visibility is set then proceed
                {
                    currentType = databaseNode.type;                                                                                    //get the current type of the node                                                                                                
                    if (currentType != beforeType)                                                                                      //if the current type identifier  is not the same then display a stop seperation statement
                    {
                        displayTextBox.AppendText("////////////////" + currentType + "/////////////" + Environment.NewLine);          //append the nodetype and display the name of the node
                    }
                    displayTextBox.AppendText(databaseNode.label + Environment.NewLine);                                          //append the node
                    beforeType = currentType;                                                                                           //set the type, used for stop seperation statement
                }

            }
        }

        /// <summary>
        /// ItemCheck fires before the checked state changes, so e.NewValue is read rather than the
        /// list's current state.
        /// </summary>
        private void typeCheckBoxes_ItemCheck(object sender, ItemCheckEventArgs e)                                                      //event which gets called when an checkbox is either unchecked or checked by the user
        {
            string currentCheckboxType = "";                                                                                            //temp string which will hold the name of the checkbox item
            currentCheckboxType = typeCheckBoxes.Items[e.Index].ToString();                                                             //store the text from the item itself which the name of the checkbox and hence the node type
            if (e.NewValue == CheckState.Checked)                                                                                       //if the current checked state is checked then proceed
            {
                // The checkbox text must be a key in Mapper.mappingHash, or the indexer returns
                // null and ToString() throws.
                string tableName = Mapper.mappingHash[currentCheckboxType].ToString();                                                  //get the matching table name, since the naming of the table and the node type is different
                // The id is parsed from the label, so Load must run first; the checkbox list stays
                // disabled until it has.
                int projectID = Convert.ToInt32(projectIdLabel.Text);                                                                   //set projectId
                // The first check queries the database and later checks only toggle visibility.
                // Rows fetched once are never refreshed until Load resets the flags.
                if (!(bool)addedToList[currentCheckboxType])                                                                            //if the item has not been added before since there can be multiple types which are the same but we only want to add it once
                {
                    getNodesFromTables(currentCheckboxType, tableName, projectID);                                                      //get all nodes containing the specified type and append them to the list
                    addedToList[currentCheckboxType] = true;                                                                            //set the checkbox type as added by changing it to true in the hash table
                }
                else
                {
                    enableNodesFromDataRows(currentCheckboxType);                                                                       //otherwhise just enable the nodes from the list
                }

            }
            else if (e.NewValue == CheckState.Unchecked)                                                                                //val which would set it to unchecked 
            {
                disableNodesFromDataRows(currentCheckboxType);                                                                          //disable the retrieved items from the lsit
            }
            printItemsToTextBox();                                                                                                      //refresh list
        }

        /// <summary>
        /// Matches on the row's stored Kind, so rows whose Kind differs from the checkbox text are
        /// never toggled.
        /// </summary>
        private void enableNodesFromDataRows(string itemType)                                                                           //Method responsble for enabling which items from the dynamic that should be visible
        {
            foreach (DatabaseNodeRow row in databaseNodeRowList)                                                                        //for each row in the dynamic list
            {
                if (itemType == row.type)                                                                                               //if the nodetype is the same as the checked node types the set the visibility which means it an item which will be displayed in the graph
                {
                    row.visibility = true;                                                                                              //set the visibility
                }
            }
        }

        private void disableNodesFromDataRows(string itemType)                                                                          //Method responsble for disabling which items from the dynamic that should be visible
        {
            foreach (DatabaseNodeRow row in databaseNodeRowList)                                                                        //for each row in the dynamic list
            {
                if (itemType == row.type)                                                                                               //if the nodetype is the same as the checked node types the remove the specified node
                {
                    row.visibility = false;                                                                                             //set the Visibility

                }
            }
        }

        /// <summary>
        /// Deletion goes children first: link categories, then links, then each node's type table
        /// row, then the node, and finally the project. This order keeps no child row pointing at
        /// an already deleted parent. With no matching project the id is -1, so every query matches
        /// nothing.
        /// </summary>
        private void deleteProjectButton_Click(object sender, EventArgs e)                                                              //method which cascades the deletion of a project from the database directly
        {
            int selectedProjectId = getProjectID();                                                                                     //get the project id which is to be deleted
            string query = string.Format("SELECT link.ID FROM link WHERE link.PID={0}", selectedProjectId);                            //Query method which selects all links from the project
            List<int> linkIdList = new List<int>();                                                                                     //list which will contain all IDs of the links
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open databse connetion
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);                                                           //query and fill the dataset
            DataTable projectTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];                                           //extract the datatables
            EnumerableRowCollection<DataRow> linkQuery = from link in projectTable.AsEnumerable() select link;                          //extract all links from the datatable
            int linkId;                                                                                                                 //temp link id
            // All ids are collected into a list before any delete is issued, so the deletes do not
            // run while the result is still being read.
            foreach (DataRow row in linkQuery)                                                                                          //for each row extraced by the linq query
            {
                linkId = Convert.ToInt32(row["ID"].ToString());                                                                         //convert the string of id into an integer
                linkIdList.Add(linkId);                                                                                                 //add the id to the list
            }
            foreach (int id in linkIdList)                                                                                              //for each id found in the list proceed to delete the links
            {
                query = string.Format("DELETE FROM LinkCategory WHERE LinkCategory.LinkID={0}", id);                                   //delete entity where id is specified and the table is linkcategory
                StaticDatabaseHandler.databaseHandler.query(query);                                                                     //perform query
                query = string.Format("DELETE FROM Link WHERE Link.ID={0}", id);                                                       //delete entity where id is specified and the table is link
                StaticDatabaseHandler.databaseHandler.query(query);                                                                     //perform query
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                            //colse the database connection
            query = string.Format("SELECT  node.ID, node.Kind FROM node WHERE node.PID={0}", selectedProjectId);                        //query methd which selects all nodes from the database with the specified project id
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open databse connectino
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset(query);                                                           //query and fill the dataset
            DataTable nodeTable = StaticDatabaseHandler.databaseHandler.dataSet.Tables[0];                                              //extract data table
            EnumerableRowCollection<DataRow> nodeQuery = from node in nodeTable.AsEnumerable() select node;                             //select all of the results using linq
            List<DeleteNodeInformation> nodeList = new List<DeleteNodeInformation>();                                                   //instantiate delete node list
            DeleteNodeInformation nodeInformation;                                                                                      //temp nodeinformation
            foreach (DataRow row in nodeQuery)                                                                                          //for each row in the retrieved data from linq
            {
                nodeInformation = new DeleteNodeInformation();                                                                          //add variable containg id and table name
                nodeInformation.id = Convert.ToInt32(row["ID"].ToString());                                                             //convert the string into integer and store it in id
                // Every stored Kind must be a key in the mapping table, or this throws and nothing
                // from the node step onward is deleted. The link deletes above have already been
                // executed by then.
                nodeInformation.tableName = Mapper.mappingHash[row["Kind"]].ToString();                                                 //store the mapped table name obtained by using the mapping hash 
                nodeList.Add(nodeInformation);                                                                                          //add the needed information to the list
            }
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                            //close the database connection
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();                                                             //open the database connection
            foreach (DeleteNodeInformation node in nodeList)                                                                            //for each node in the list proceed to delete
            {
                // The table name comes from the mapping, not from user input. The type table row
                // is removed before its node row.
                query = string.Format("DELETE FROM {0} WHERE {0}.nodeID={1}", node.tableName, node.id);                                //Query method to delete from a specified table and a specifed node id
                StaticDatabaseHandler.databaseHandler.query(query);                                                                     //perform query
                query = string.Format("DELETE FROM node WHERE node.ID={0}", node.id);                                                   //Query method to delete node from the specified node id
                StaticDatabaseHandler.databaseHandler.query(query);                                                                     //perform query
            }
            // Each statement runs separately with no transaction, so a failure partway through
            // leaves the project partly deleted.
            query = string.Format("DELETE FROM Project WHERE ID = {0} ", selectedProjectId);                                           //Query method to delete the project with the specified project id it
            StaticDatabaseHandler.databaseHandler.query(query);                                                                         //perform query
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();                                                            //close database connection
            // Refreshing clears both comboboxes, so a deleted project cannot stay selected.
            updateProjects();                                                                                                           //update the project from the database again
        }

        #endregion
    }
}
