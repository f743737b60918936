using System;
using System.IO;
using System.Windows.Forms;

namespace Parser
{
    /// <summary>
    /// Logs a stored user in and keeps the login in config.txt, which the next start reads in
    /// menuScreen.connectToDatabaseWithoutLogin.
    /// </summary>
    public class LoginForm : Form
    {
        private TextBox usernameTextBox;
        private TextBox passwordTextBox;

        public LoginForm()
        {
            usernameTextBox = new TextBox { Location = new System.Drawing.Point(100, 12), Width = 200 };
            passwordTextBox = new TextBox { Location = new System.Drawing.Point(100, 40), Width = 200, PasswordChar = '*' };
            Button loginButton = new Button { Text = "Login", Location = new System.Drawing.Point(225, 70) };
            loginButton.Click += loginButton_Click;
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Username:", Location = new System.Drawing.Point(12, 15), Width = 85 }, usernameTextBox,
                new Label { Text = "Password:", Location = new System.Drawing.Point(12, 43), Width = 85 }, passwordTextBox, loginButton });
            this.AcceptButton = loginButton;
            this.Name = "Login";
            this.Text = "Login";
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset("SELECT ID FROM DatabaseUser WHERE DatabaseUsername=? AND DatabasePassword=?",
                usernameTextBox.Text, passwordTextBox.Text);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            if (StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Wrong username or password");
                return;
            }

            ProgramInfo.userID = Convert.ToInt32(StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Rows[0]["ID"]);
            ProgramInfo.databaseSelected = true;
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
