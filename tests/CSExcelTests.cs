/*
 * Writes a workbook through SYVEZAExcel, saves it, and reopens it to read and extend it. It then
 * saves again and reopens it to check the update and the cases that return false.
 */
using System.IO;
using System.Windows.Forms;
using SYVEZA.CSExcel;
using Xunit;

namespace SYVEZA.Tests
{
    public class CSExcelTests
    {
        [Fact]
        public void WorkbookIsWrittenSavedReopenedAndRead()
        {
            string strPath = Path.Combine(new TestDatabase().Folder, "report.xlsx");
            SYVEZAExcel excel = new SYVEZAExcel();
            excel.FilePath = strPath;
            // Headers go to row 1 and the two data rows to rows 2 and 3.
            Assert.True(excel.SaveDataToNewSheet("Metrics", new[] { "Version", "WSM" }, new string[,] { { "1.0", "0.3750" }, { "2.0", "0.5000" } }, false));
            Assert.True(excel.WriteCell("Metrics", 4, 1, "3.0"));
            Assert.True(excel.WriteRow("Metrics", 5, 1, new[] { "4.0", "x" }));
            // Without the new-row line, the grid holds only the Class row.
            DataGridView dgv = new DataGridView { AllowUserToAddRows = false };
            dgv.Columns.Add("A", "Kind");
            dgv.Rows.Add("Class");
            Assert.True(excel.SaveDataToNewSheet("Grid", dgv));
            excel.SaveAs();
            excel.Close();
            Assert.True(File.Exists(strPath));

            excel = new SYVEZAExcel(strPath);
            string strCell;
            Assert.True(excel.ReadCell("Metrics", 2, 2, out strCell));
            Assert.Equal("0.375", strCell);
            string[] arrColumn;
            Assert.True(excel.ReadColumn("Metrics", 1, 5, 1, out arrColumn));
            // Strings such as 1.0 and 0.3750 are read back as 1 and 0.375, so they end up stored
            // as numbers.
            Assert.Equal(new[] { "Version", "1", "2", "3", "4" }, arrColumn);
            Assert.True(excel.ReadCell("Grid", 2, 1, out strCell));
            Assert.Equal("Class", strCell);
            int iColumn;
            Assert.True(excel.GetFirstEmptyColumn("Metrics", out iColumn));
            // Columns 1 and 2 hold Version and WSM, so column 3 is the first empty one.
            Assert.Equal(3, iColumn);
            // PF lands in row 1 of that column, as read back after reopening.
            Assert.True(excel.UpdateDataToExistingSheet("Metrics", iColumn, new[] { "PF" }, new string[,] { { "0.9" } }));
            excel.Save();
            excel.Close();

            excel = new SYVEZAExcel(strPath);
            Assert.True(excel.ReadCell("Metrics", 1, 3, out strCell));
            Assert.Equal("PF", strCell);
            // An empty cell, a missing sheet and a gap in a column are refused.
            Assert.False(excel.ReadCell("Metrics", 9, 9, out strCell));
            Assert.False(excel.ReadCell("None", 1, 1, out strCell));
            Assert.False(excel.ReadColumn("Metrics", 1, 7, 1, out arrColumn));
            excel.Close();
        }
    }
}
