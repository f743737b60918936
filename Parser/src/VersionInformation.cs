/*
 * Loads the clicked project's name, version and description from the Project table and shows each
 * one as a label.
 */
using System.Data;
using System.Windows.Forms;

namespace Parser
{
    /// <summary>
    /// The name, version and description of the version clicked in the projects tree.
    /// </summary>
    public class VersionInformation : Form
    {
        public VersionInformation()
        {
            StaticDatabaseHandler.databaseHandler.openDatabaseConnection();
            StaticDatabaseHandler.databaseHandler.queryAndFillDataset("SELECT Name, Version, Description FROM Project WHERE ID=?",
                ProgramInfo.clickedTreeNodeInformation.projectId);
            StaticDatabaseHandler.databaseHandler.closeDatabaseConnection();
            int top = 12;
            // Each returned row adds three labels spaced 25 pixels apart starting at 12, so an ID
            // that matches no row leaves the form empty.
            foreach (DataRow row in StaticDatabaseHandler.databaseHandler.dataSet.Tables[0].Rows)
            {
                foreach (string column in new[] { "Name", "Version", "Description" })
                {
                    // Each label is named after its column, for example "NameLabel".
                    this.Controls.Add(new Label { Text = column + ": " + row[column], Location = new System.Drawing.Point(12, top), AutoSize = true, Name = column + "Label" });
                    top += 25;
                }
            }
            this.Name = "VersionInformation";
            this.Text = "Version Information";
        }
    }
}
