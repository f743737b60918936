/*
 * Wraps one running Excel instance and one workbook so callers can read and write cells by sheet
 * name and 1-based row and column numbers. A constructor either starts Excel with a new blank
 * workbook or opens the file at a given path. The read, write, scan and save methods all act on
 * that single workbook held in the fields. Most methods catch any exception and report failure as
 * false rather than throwing. Close quits the Excel instance, so every other call must come before
 * it.
 */
using System;

namespace SYVEZA.CSExcel
{
    public class SYVEZAExcel
    {
        /// <summary>
        /// The Excel application started by whichever constructor ran; Close quits this instance.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Application xlApp;
        /// <summary>
        /// The one workbook that every sheet lookup, write and save goes through.
        /// </summary>
        private Microsoft.Office.Interop.Excel._Workbook xlWorkbook;

#region Properties

        public String FilePath { get; set; }

#endregion Properties

        public SYVEZAExcel()
        {
            xlApp = new Microsoft.Office.Interop.Excel.Application();
            // The Excel window is shown, so the user sees every change as it is made.
            xlApp.Visible = true;

            // Passing Missing.Value lets Excel create a workbook from its default template.
            xlWorkbook = xlApp.Workbooks.Add(System.Reflection.Missing.Value);
        }

        public SYVEZAExcel(String strFilePath)
        {
            FilePath = strFilePath;

            xlApp = new Microsoft.Office.Interop.Excel.Application();
            xlApp.Visible = true;
            try
            {
                // Every optional argument is Type.Missing, so Excel applies its own defaults for
                // read-only mode, passwords and format.
                xlWorkbook = xlApp.Workbooks.Open(FilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception)
            {
                // The Excel started above is quit before the error is passed on.
                xlApp.Quit();
                throw;
            }
        }

        public bool ReadCell(String strSheetName, int rowPosition, int colPosition, out String strCell)
        {
            bool bRet = true;
            // The out value is set first so that it holds an empty string whenever false is
            // returned.
            strCell = "";
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];

                // An empty cell has a null Value, so calling ToString throws, and the method
                // returns false with strCell still empty.
                strCell = xlWorksheet.Cells[rowPosition, colPosition].Value.ToString();
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        public bool ReadColumn(String strSheetName, int rowPosStart, int rowPosEnd, int colPosition, out String[] arrCellStrings)
        {
            bool bRet = true;
            // The array size counts both end rows: rows 2 to 5 give 4 entries. It is set before
            // the try block, so an error in the size reaches the caller instead of turning into
            // false.
            arrCellStrings = new String[rowPosEnd - rowPosStart + 1];

            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];
                for (int iCount = 0; iCount < rowPosEnd - rowPosStart + 1; iCount++)
                {
                    // Entry iCount holds row rowPosStart + iCount. If one cell is empty, the read
                    // stops there, the entries already read are kept, the rest stay null, and
                    // false is returned.
                    arrCellStrings[iCount] = xlWorksheet.Cells[iCount + rowPosStart, colPosition].Value.ToString();
                }
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        public bool WriteCell(String strSheetName, int rowPosition, int colPosition, String strCell)
        {
            bool bRet = true;
            try
            {                
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];

                // The string is assigned as the cell value, so Excel may convert text that looks
                // like a number or a date.
                xlWorksheet.Cells[rowPosition, colPosition].Value = strCell;
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        public bool WriteRow(String strSheetName, int rowPosition, int colPosition, String[] arrCell)
        {
            bool bRet = true;
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];

                for (int iCount = 0; iCount < arrCell.Length; iCount++)
                { 
                    // The values go to the right along one row: colPosition 3 with two values
                    // fills columns 3 and 4.
                    xlWorksheet.Cells[rowPosition, colPosition + iCount].Value = arrCell[iCount];
                }
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        public bool GetFirstEmptyColumn(String strSheetName, out int iEmptyColPosition)
        {
            bool bRet = true;
            string strHeader = "";
            // This stays 1 if the sheet lookup fails, because the scan result is only stored after
            // the loop ends.
            iEmptyColPosition = 1;

            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];

                int iCount = 1;
                do
                {
                    // The scan reads header row 1 from column 1 and stops at the first cell with
                    // no value. With headers in columns 1 and 2 and column 3 empty, the result is
                    // 3.
                    if (xlWorksheet.Cells[1, iCount].Value == null)
                    {
                        break;
                    }
                    strHeader = xlWorksheet.Cells[1, iCount].Value.ToString();
                    iCount++;
                } while (strHeader.Length != 0);

                iEmptyColPosition = iCount;
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }
        
        public bool CalcCorrelation(String strSheetName, int iRowStart, int iRowEnd, int iColStart, int iColEnd)
        {
            bool bRet = true;
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];

                // The range spans the two corner cells, from rows iRowStart to iRowEnd and columns
                // iColStart to iColEnd. The method returns true when the sheet and the range can
                // be resolved.
                Microsoft.Office.Interop.Excel.Range xlRange = xlWorksheet.get_Range(xlWorksheet.Cells[iRowStart, iColStart], xlWorksheet.Cells[iRowEnd, iColEnd]);
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        public bool UpdateDataToExistingSheet(String strSheetName, int iStartingColumn, String[] arrHeaders, String[,] arrContent)
        {
            bool bRet = true;
            try
            {
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = xlWorkbook.Sheets[strSheetName];

                for (int iColCount = 0; iColCount < arrHeaders.Length; iColCount++)
                {
                    // Headers go in row 1, starting at iStartingColumn and moving right.
                    xlWorksheet.Cells[1, iStartingColumn + iColCount].Value = arrHeaders[iColCount];
                }

                for (int iRowCount = 0; iRowCount < arrContent.GetLength(0); iRowCount++)
                {
                    for (int iColCount = 0; iColCount < arrContent.GetLength(1); iColCount++)
                    {
                        // Content row 0 goes to sheet row 2, just under the headers, and column
                        // offsets count from iStartingColumn: arrContent[0,0] with iStartingColumn
                        // 4 lands in row 2, column 4.
                        xlWorksheet.Cells[iRowCount + 2, iStartingColumn + iColCount].Value = arrContent[iRowCount, iColCount];
                    }
                }
            }
            catch (Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        public bool SaveDataToNewSheet(String strSheetName, System.Windows.Forms.DataGridView dgr)
        {
            String[] strHeaders = new String[dgr.Columns.Count];
            int iCount = 0;

            foreach (System.Windows.Forms.DataGridViewColumn dc in dgr.Columns)
            {
                strHeaders[iCount++] = dc.HeaderText;
            }

            String[,] strContents = new String[dgr.Rows.Count, dgr.Columns.Count];

            iCount = 0;
            foreach (System.Windows.Forms.DataGridViewRow drRow in dgr.Rows)
            {
                for (int iCellCount = 0; iCellCount < drRow.Cells.Count; iCellCount++)
                {
                    // Convert.ToString turns a null cell value into an empty string, so empty grid
                    // cells become empty strings.
                    strContents[iCount, iCellCount] = Convert.ToString(drRow.Cells[iCellCount].Value);
                }

                iCount++;
            }

            // Passing false makes the grid data start directly under the header row.
            return SaveDataToNewSheet(strSheetName, strHeaders, strContents, false);
        }

        public bool SaveDataToNewSheet(String strSheetName, String[] arrHeaders, String[,] arrContent, bool bStartWith3rdRow)
        {
            bool bRet = true;
            try
            {
                // The sheet is added to this object's own workbook, whichever workbook is active.
                Microsoft.Office.Interop.Excel.Worksheet xlWorksheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkbook.Sheets.Add();
                // Setting a name that another sheet already uses throws, which leads to the error
                // message box and a return of false.
                xlWorksheet.Name = strSheetName;

                for (int iColCount = 0; iColCount < arrHeaders.Length; iColCount++)
                {
                    // Values are assigned to the cell Range itself, not to its Value, and headers
                    // always start at column 1.
                    xlWorksheet.Cells[1, iColCount + 1] = arrHeaders[iColCount];
                }
                int iStartRow = 2;
                if (bStartWith3rdRow)
                {
                    // With this flag, row 2 stays empty and the content starts in row 3.
                    iStartRow = 3;
                }
                for (int iRowCount = 0; iRowCount < arrContent.GetLength(0); iRowCount++)
                {
                    for (int iColCount = 0; iColCount < arrContent.GetLength(1); iColCount++)
                    {
                        xlWorksheet.Cells[iRowCount + iStartRow, iColCount + 1] = arrContent[iRowCount, iColCount];
                    }
                }
            }
            catch (Exception ex)
            {
                String strError = "Error: ";
                strError += ex.Message;
                strError += " Line: "; 
                strError += ex.Source;
                // Unlike the other methods, this overload shows the error to the user in a message
                // box before it returns false.
                System.Windows.Forms.MessageBox.Show(strError, "Error");
                return false;
            }

            return bRet;
        }

        public void Save()
        {
            // Saves to the workbook's current location. A workbook made by the parameterless
            // constructor has never been saved to a file.
            xlWorkbook.Save();
        }

        public void SaveAs()
        {
            // FilePath is only filled by the path constructor or by the property setter, so it has
            // to be set before this call after the parameterless constructor.
            xlWorkbook.SaveAs(FilePath,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value,
                                    System.Reflection.Missing.Value);
        }

        public bool Close()
        {
            bool bRet = true;

            // Nothing is saved here, so Save or SaveAs has to run first to keep changes. The
            // result is true whenever Quit returns without throwing.
            xlApp.Quit();

            return bRet;
        }
    }
}
