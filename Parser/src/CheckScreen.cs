/*
 * Shows an otherwise empty window whose only setting is its title.
 */
using System.Windows.Forms;

namespace Parser
{
    public class CheckScreen : Form
    {
        public CheckScreen()
        {
            this.Text = "Check";
        }
    }
}
