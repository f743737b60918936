/*
 * Drives the SYVEZADisplay window through FormDriver against a fresh test database holding Shop
 * versions 1.0 and 2.0. Each test picks a metric, version or granularity in the combo boxes and
 * clicks a handler. It then checks the DataTable behind the grid, the messages shown, or a
 * workbook read back with SYVEZAExcel.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using SYVEZA.Assessment;
using SYVEZA.CSExcel;
using Xunit;

namespace SYVEZA.Tests
{
    public class AssessmentTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own database.
        /// </summary>
        private TestDatabase db = new TestDatabase();

        /// <summary>SYVEZADisplay started in the database's folder, over Shop 1.0 and 2.0.</summary>
        private FormDriver OpenShop(bool bDebugMode = true)
        {
            db.StoreShop("1.0");
            db.StoreShop("2.0", true);
            // The window is built only after switching to the database folder, which these tests
            // rely on to reach the stored data.
            Environment.CurrentDirectory = db.Folder;
            FormDriver display = new FormDriver(new SYVEZADisplay());
            display.Get<CheckBox>("checkDebugMode").Checked = bDebugMode;
            return display;
        }

        private static DataTable Grid(FormDriver display)
        {
            return (DataTable)display.Get<DataGridView>("dataGridView").DataSource;
        }

        private static object[] Columns(DataRow row, params string[] arrNames)
        {
            // Values come back in the order of arrNames, so one Assert.Equal compares a whole row.
            return Array.ConvertAll(arrNames, strName => row[strName]);
        }

        private string Results(string strFile)
        {
            string strFolder = Path.Combine(db.Folder, "E:", "02SYVEZA", "SYVEZAMetricsResults");
            Directory.CreateDirectory(strFolder);
            return Path.Combine(strFolder, strFile);
        }

        [Fact]
        public void WsmOfOneVersionAndOfAll()
        {
            FormDriver display = OpenShop();
            display.Click("btnStart_Click");
            // Grid values are strings: 4 types over 2 components give 2.0000, and 3 members over 4
            // types give 0.7500.
            Assert.Equal(new object[] { "1.0", "Succeed", "2", "4", "3", "2.0000", "0.7500", "0.3750" },
                Columns(Grid(display).Rows[0], "Version", "Status", "CountOfComponents", "CountOfTypes", "CountOfMembers", "#TypesPerComponent", "#MembersPerType", "WSM"));

            display.Get<ComboBox>("comboBoxVersion").SelectedItem = "ALL";
            display.Click("btnStart_Click");
            // With ALL selected, the grid holds one row for each version.
            Assert.Equal(2, Grid(display).Rows.Count);
            Assert.Equal(new object[] { "2.0", "5", "0.5278" }, Columns(Grid(display).Rows[1], "Version", "CountOfTypes", "WSM"));
        }

        [Fact]
        public void DitsPerVersion()
        {
            FormDriver display = OpenShop();
            display.Get<ComboBox>("comboBoxMetric").SelectedItem = "DITS";
            display.Get<ComboBox>("comboBoxVersion").SelectedItem = "ALL";
            display.Click("btnStart_Click");
            Assert.Equal(new object[] { "2", "2" }, new[] { Grid(display).Rows[0]["DITS"], Grid(display).Rows[1]["DITS"] });
        }

        [Fact]
        public void MeanCaAndCeOfTheAssemblies()
        {
            FormDriver display = OpenShop();
            display.Get<ComboBox>("cbGranularity").SelectedItem = "Assemblage";
            // Choosing Assemblage switches the metric to SYVEZAMeasures.
            Assert.Equal("SYVEZAMeasures", display.Get<ComboBox>("comboBoxMetric").SelectedItem);
            display.Click("btnStart_Click");
            Assert.Equal(new object[] { "Succeed", "0.5000", "Succeed", "0.5000" }, Columns(Grid(display).Rows[0], "Status Ca", "Ca", "Status Ce", "Ce"));
        }

        [Fact]
        public void LinksOfOneVersionAndNotOfAll()
        {
            FormDriver display = OpenShop();
            display.Click("btnVisualizeLinks_Click");
            // Version 1.0 has five links, and the second row is the call from Add to Save.
            Assert.Equal(5, Grid(display).Rows.Count);
            Assert.Equal(new object[] { "Add", "Save", "Calls" }, Columns(Grid(display).Rows[1], "SourceLabel", "TargetLabel", "Category"));

            display.Get<ComboBox>("comboBoxVersion").SelectedItem = "ALL";
            display.Click("btnVisualizeLinks_Click");
            // For ALL, the handler shows exactly one message instead.
            Assert.Contains("Not applicable for \"ALL\"", Assert.Single(display.Messages));
        }

        [Fact]
        public void ReportHoldsEveryVersion()
        {
            FormDriver display = OpenShop();
            // With debug mode off, the test expects Start to write the report into the results
            // folder.
            display.Get<CheckBox>("checkDebugMode").Checked = false;
            string strPath = Results("Shop.xlsx");
            display.Click("btnStart_Click");

            SYVEZAExcel excel = new SYVEZAExcel(strPath);
            string[] arrHeaders, arrVersion2;
            // Reading row 1 of column 1 only confirms that the sheet is there.
            Assert.True(excel.ReadColumn("SystemMetrics", 1, 1, 1, out arrHeaders));
            string strHeader, strCell;
            // Headers in row 1, a blank row 2, then one row a version.
            Assert.True(excel.ReadCell("SystemMetrics", 1, 16, out strHeader));
            Assert.Equal("PF", strHeader);
            Assert.False(excel.ReadCell("SystemMetrics", 2, 1, out strCell));
            // Column 10, rows 3 and 4, holds WSM for 1.0 and 2.0; the grid's 0.3750 is read back
            // from the workbook as 0.375.
            Assert.True(excel.ReadColumn("SystemMetrics", 3, 4, 10, out arrVersion2));
            Assert.Equal(new[] { "0.375", "0.5278" }, arrVersion2);
            Assert.True(excel.ReadCell("SystemMetrics", 3, 11, out strCell));
            Assert.Equal("0.5", strCell);
            excel.Close();
        }

        [Fact]
        public void ExportSavesTheGrid()
        {
            FormDriver display = OpenShop();
            display.Click("btnStart_Click");
            string strPath = Results("Shop_WSM.xlsx");
            // Export writes the current grid to a sheet named after the metric, here WSM.
            display.Click("btnExport_Click");

            SYVEZAExcel excel = new SYVEZAExcel(strPath);
            string strCell;
            // Row 2 is the first data row under the headers.
            Assert.True(excel.ReadCell("WSM", 2, 10, out strCell));
            Assert.Equal("0.375", strCell);
            excel.Close();
        }

        [Fact]
        public void NoProjectIsReported()
        {
            Environment.CurrentDirectory = db.Folder;
            // No shop is stored here, so building the window alone shows the message, which
            // CloseMessageBoxes collects.
            Assert.Contains("No project is stored in the DB", Assert.Single(FormDriver.CloseMessageBoxes(() => new SYVEZADisplay())));
            // Takes the quit message that Application.Exit posted.
            Application.DoEvents();
        }
    }
}
