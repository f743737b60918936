/*
 * A modal dialog with one text box; its OK and Cancel buttons close it with the matching
 * DialogResult.
 */
using System.Windows.Forms;

namespace SYVEZA.CommitParser
{
    /// <summary>
    /// Asks for one root folder path; NewRootFolderPath holds what was typed.
    /// </summary>
    public class AddingRootFolderPath : Form
    {
        private TextBox textBoxPath;

        public AddingRootFolderPath()
        {
            textBoxPath = new TextBox { Location = new System.Drawing.Point(12, 12), Width = 460 };
            // Setting DialogResult on a button closes a modal form with that result when the
            // button is clicked.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(316, 40) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(397, 40) };
            Controls.AddRange(new Control[] { textBoxPath, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(484, 75);
            Text = "Add Root Folder Path";
        }

        public string NewRootFolderPath
        {
            // The text is trimmed and stays readable after Cancel, so callers check the dialog
            // result first.
            get { return textBoxPath.Text.Trim(); }
        }
    }
}
