/*
 * Lays out the shared username and password inputs and the one button that subclasses attach their
 * handlers to.
 */
using System.Windows.Forms;

namespace Parser
{
    /// <summary>
    /// The username and password fields with one button, as LoginForm and RegisterForm show them.
    /// </summary>
    public class UserAccountForm : Form
    {
        /// <summary>
        /// Protected so the subclasses can read the typed values in their click handlers.
        /// </summary>
        protected TextBox usernameTextBox;
        protected TextBox passwordTextBox;

        public UserAccountForm(string title)
        {
            usernameTextBox = new TextBox { Location = new System.Drawing.Point(100, 12), Width = 200 };
            // PasswordChar masks the typed characters on screen.
            passwordTextBox = new TextBox { Location = new System.Drawing.Point(100, 40), Width = 200, PasswordChar = '*' };
            Button button = new Button { Text = title, Location = new System.Drawing.Point(225, 70) };
            this.Controls.AddRange(new Control[] {
                new Label { Text = "Username:", Location = new System.Drawing.Point(12, 15), Width = 85 }, usernameTextBox,
                new Label { Text = "Password:", Location = new System.Drawing.Point(12, 43), Width = 85 }, passwordTextBox, button });
            // Pressing Enter clicks this button, and subclasses also reach the button through this
            // property.
            this.AcceptButton = button;
            this.Name = title;
            this.Text = title;
        }
    }
}
