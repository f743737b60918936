using System;
using System.Windows.Forms;

namespace Parser
{
    /// <summary>
    /// Stores a new DatabaseUser row.
    /// </summary>
    public class RegisterForm : Form
    {
        private TextBox usernameTextBox;
        private TextBox passwordTextBox;

        public RegisterForm()
        {
            usernameTextBox = new TextBox { Location = new System.Drawing.Point(100, 12), Width = 200 };
            passwordTextBox = new TextBox { Location = new System.Drawing.Point(100, 40), Width = 200, PasswordChar = '*' };
            Button registerButton = new Button { Text = "Register", Location = new System.Drawing.Point(225, 70) };
            registerButton.Click += registerButton_Click;
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Username:", Location = new System.Drawing.Point(12, 15), Width = 85 }, usernameTextBox,
                new Label { Text = "Password:", Location = new System.Drawing.Point(12, 43), Width = 85 }, passwordTextBox, registerButton });
            this.AcceptButton = registerButton;
            this.Name = "Register";
            this.Text = "Register";
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            if (usernameTextBox.Text == "" || passwordTextBox.Text == "")
            {
                MessageBox.Show("Username Or Password should not be empty");
                return;
            }

            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            int userId = StaticDatabaseHandler.databaseHandler.getLastIdFromTable("DatabaseUser") + 1;
            StaticDatabaseHandler.databaseHandler.query("INSERT INTO DatabaseUser (ID, DatabaseUsername, DatabasePassword) VALUES (?, ?, ?)",
                userId, usernameTextBox.Text, passwordTextBox.Text);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            GUIItems.logTextBox.AppendText(Environment.NewLine + "Registered " + usernameTextBox.Text);
            MessageBox.Show("Registered");
            this.Close();
        }
    }
}
