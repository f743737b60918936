/*
 * Lets the user pick a data source, either an Access file or MySQL server details, and makes it
 * the database for the whole program. Both select handlers build a connection string into
 * ProgramInfo, replace StaticDatabaseHandler.databaseHandler with a new handler, connect it and
 * check isValidConnection. Only on success do they record the database type, set databaseSelected,
 * enable user menus and trigger the login menu. Choosing a file in the browse dialog feeds
 * straight into the Access select handler.
 */
using System;
using System.Windows.Forms;

namespace Parser
{
    public partial class DatabaseSettings : Form
    {
        OpenFileDialog dialog;
        
        public DatabaseSettings()
        {
            InitializeComponent();
            // One dialog is created per form and reused on every browse; its FileOk handler fills
            // the path box and connects.
            dialog = new OpenFileDialog();
            dialog.FileOk += new System.ComponentModel.CancelEventHandler(this.dialog_FileOk);
            // Pre-fills a default Access file under the application's startup folder, so Select
            // works without browsing first.
            msAccessBrowseTextBox.Text = Application.StartupPath + "\\DB\\NodesDatabase.accdb";
        }

        public void changeStyle()
        {
            // Walks only top-level controls and their direct children; controls nested deeper keep
            // their font.
            foreach (Control control in this.Controls)
            {
                control.Font = new System.Drawing.Font("Calibri", control.Font.Size + 1);
                if (control.HasChildren)
                {
                    foreach (Control child in control.Controls)
                    {
                        // Uses the parent's already enlarged size, so a parent at 8.25 becomes
                        // 9.25 and each of its children 10.25.
                        child.Font = new System.Drawing.Font("Calibri", control.Font.Size + 1);
                    }
                }
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            try
            {
                dialog.ShowDialog();
            }
            catch (Exception) { }
        }

        private void dialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            msAccessBrowseTextBox.Text = dialog.FileName;
            // Simulates a click on Select, so choosing a file connects at once with the new path.
            msAccessConnectDatabaseButton.PerformClick();
        }

        private void mySqlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            msAccessBrowseButton.Enabled = !((RadioButton)sender).Checked;
        }

        private void mySqlSelectButton_Click(object sender, EventArgs e)
        {
            String userName = mySQLUsernameTextBox.Text, password = mySQLPasswordTextBox.Text, databaseName = mySQLDatabaseNameTextBox.Text, server = mySQLServerTextBox.Text, port = mySQLPortTextBox.Text;
            // Joins the fields as key=value pairs in the order Server, Uid, Pwd, Database, Port,
            // e.g. Server=localhost;Uid=u;Pwd=p;Database=d;Port=3306;.
            String connectionString = "Server=" + server + ";Uid=" + userName + ";Pwd=" + password + ";Database=" + databaseName + ";Port=" + port + ";";
            ProgramInfo.connectionString = connectionString;
            // The shared handler is replaced before validation, so a failed attempt still leaves
            // this new handler in place while databaseSelected becomes false.
            StaticDatabaseHandler.databaseHandler = new MysqlDatabaseHandler();
            StaticDatabaseHandler.databaseHandler.connect(ProgramInfo.connectionString);
            if (StaticDatabaseHandler.databaseHandler.isValidConnection())
            {
                ProgramInfo.databaseType = "MYSQL";
                MessageBox.Show("Valid Database");
                ProgramInfo.databaseSelected = true;
                GUIItems.enableUserSpecificMenus();
                // Moves straight on to the login step after a valid connection.
                GUIItems.loginMenu.PerformClick();
            }
            else
            {
                ProgramInfo.databaseSelected = false;
                MessageBox.Show("Invalid Connection");
            }
        }

        private void DatabaseSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Re-enables the settings menu while userID is still -1.
            if (ProgramInfo.userID == -1)
            {
                GUIItems.databaseSettingsMenu.Enabled = true;
            }
        }

        private void msAccessConnectDatabaseButton_Click(object sender, EventArgs e)
        {
            ProgramInfo.selectedDatabaseFile = msAccessBrowseTextBox.Text;
            // Access files are opened through the ACE OLEDB provider, with the chosen path as the
            // data source.
            ProgramInfo.connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + ProgramInfo.selectedDatabaseFile;
            StaticDatabaseHandler.databaseHandler = new MsAccessDatabaseHandler();
            StaticDatabaseHandler.databaseHandler.connect(ProgramInfo.connectionString);
            if (StaticDatabaseHandler.databaseHandler.isValidConnection())
            {
                MessageBox.Show("Valid Database");
                ProgramInfo.databaseType = "ACCESS";
                ProgramInfo.databaseSelected = true;
                GUIItems.enableUserSpecificMenus();
                GUIItems.loginMenu.PerformClick();
            }
            else
            {
                ProgramInfo.databaseSelected = false;
                MessageBox.Show("Invalid Connection");
            }
        }
    }
}
