/*
 * Checks the typed username and password against DatabaseUser through the shared database handler.
 * On a match it stores the user's ID in ProgramInfo, writes config.txt, updates the main window's
 * menus and tree, and closes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Parser
{
    /// <summary>
    /// Logs a stored user in and keeps the login in config.txt, which the next start reads in
    /// menuScreen.connectToDatabaseWithoutLogin.
    /// </summary>
    public class LoginForm : UserAccountForm
    {
        /// <summary>
        /// The base class creates the single button as AcceptButton, which is how the handler is
        /// attached here.
        /// </summary>
        public LoginForm() : base("Login")
        {
            ((Button)this.AcceptButton).Click += loginButton_Click;
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset("SELECT ID FROM DatabaseUser WHERE DatabaseUsername=? AND DatabasePassword=?",
                usernameTextBox.Text, passwordTextBox.Text);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            // When no row matches, the form stays open so the user can try again.
            if (StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Wrong username or password");
                return;
            }

            // The first matching row's ID is taken.
            ProgramInfo.userID = Convert.ToInt32(StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Rows[0]["ID"]);
            ProgramInfo.databaseSelected = true;
            // The file is overwritten on each login with lines prefixed "U:", "P:", "D:" and
            // "ConnectionString:".
            File.WriteAllText(Directory.GetCurrentDirectory() + @"\config.txt", "U:" + usernameTextBox.Text + Environment.NewLine + "P:" + passwordTextBox.Text + Environment.NewLine +
                "D:" + ProgramInfo.databaseType + Environment.NewLine + "ConnectionString:" + ProgramInfo.connectionString + Environment.NewLine);
            GUIItems.logTextBox.AppendText(Environment.NewLine + "You are Logged in with ID : " + ProgramInfo.userID);
            GUIItems.enableLoginMenu();
            GUIItems.disableUserAccountOperations();
            GUIItems.updateTreeView();
            this.Close();
        }
    }
}
