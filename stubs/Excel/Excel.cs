// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program and there is no COM here.
// Only the members SYVEZA.CSExcel calls, handing the work to ClosedXML, so SaveAs writes a real
// .xlsx file and Workbooks.Open reads one.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks { get; private set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        internal Workbooks()
        {
        }

        /// <summary>A new workbook holds one empty sheet, Sheet1, as in Excel.</summary>
        public _Workbook Add(object template)
        {
            XLWorkbook workbook = new XLWorkbook();
            workbook.AddWorksheet("Sheet1");
            return new _Workbook(workbook, null);
        }

        public _Workbook Open(string fileName, params object[] options)
        {
            return new _Workbook(new XLWorkbook(fileName), fileName);
        }
    }

    public class _Workbook
    {
        private readonly XLWorkbook workbook;
        private string fileName;

        internal _Workbook(XLWorkbook workbook, string fileName)
        {
            this.workbook = workbook;
            this.fileName = fileName;
            Sheets = new Sheets(workbook);
        }

        public Sheets Sheets { get; private set; }

        public void Save()
        {
            workbook.SaveAs(fileName);
        }

        public void SaveAs(object fileName, params object[] options)
        {
            this.fileName = (string)fileName;
            workbook.SaveAs(this.fileName);
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook workbook;

        internal Sheets(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public Worksheet this[string name]
        {
            get { return new Worksheet(workbook.Worksheet(name)); }
        }

        /// <summary>Adds a sheet in front of the others, named until renamed through Name.</summary>
        public object Add()
        {
            int number = workbook.Worksheets.Count + 1;
            while (workbook.Worksheets.Contains("Sheet" + number))
            {
                number++;
            }
            return new Worksheet(workbook.Worksheets.Add("Sheet" + number, 1));
        }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet worksheet;

        internal Worksheet(IXLWorksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public string Name
        {
            get { return worksheet.Name; }
            set { worksheet.Name = value; }
        }

        public Range Cells
        {
            get { return new Range(worksheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        public Range get_Range(object cell1, object cell2)
        {
            return new Range(worksheet.Range(((Range)cell1).range.FirstCell().Address, ((Range)cell2).range.FirstCell().Address));
        }
    }

    public class Range
    {
        internal readonly IXLRange range;

        internal Range(IXLRange range)
        {
            this.range = range;
        }

        /// <summary>The cell at row, column (from 1); setting it sets the cell's value.</summary>
        public dynamic this[int row, int column]
        {
            get { return new Range(range.Cell(row, column).AsRange()); }
            set { range.Cell(row, column).Value = value; }
        }

        /// <summary>The first cell's value; null for an empty cell.</summary>
        public object Value
        {
            get { return range.FirstCell().IsEmpty() ? null : range.FirstCell().Value; }
            set { range.FirstCell().Value = value; }
        }
    }
}
