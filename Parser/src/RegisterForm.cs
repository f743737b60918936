/*
 * Checks that both fields are filled, then inserts a DatabaseUser row with the next free ID and
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Parser
{
    /// <summary>
    /// Stores a new DatabaseUser row.
    /// </summary>
    public class RegisterForm : UserAccountForm
    {
        public RegisterForm() : base("Register")
        {
            ((Button)this.AcceptButton).Click += registerButton_Click;
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            // Empty fields stop the insert and keep the form open.
            if (usernameTextBox.Text == "" || passwordTextBox.Text == "")
            {
                MessageBox.Show("Username Or Password should not be empty");
                return;
            }

            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            // The new ID is the table's highest ID plus one; for example, 12 gives 13.
            int userId = StaticDatabaseHandler.databaseHandler.getLastIdFromTable("DatabaseUser") + 1;
            StaticDatabaseHandler.databaseHandler.query("INSERT INTO DatabaseUser (ID, DatabaseUsername, DatabasePassword) VALUES (?, ?, ?)",
                userId, usernameTextBox.Text, passwordTextBox.Text);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            // The main window's log box must already exist when this handler runs.
            GUIItems.logTextBox.AppendText(Environment.NewLine + "Registered " + usernameTextBox.Text);
            MessageBox.Show("Registered");
            this.Close();
        }
    }
}
