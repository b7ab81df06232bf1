// Stand-in for Aspose.Excel (a paid spreadsheet component): the members this project calls, handing
// the work on to NPOI (served package). Opens an .xls/.xlsx template, writes cells and tables,
// deletes rows and saves the workbook. License.SetLicense takes no key and does nothing.
using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Aspose.Excel
{
    /// <summary>The component's licence call; this stand-in needs none.</summary>
    public class License
    {
        public void SetLicense(Stream stream) { }
    }

    public class ExcelException : Exception
    {
        public ExcelException(string message) : base(message) { }
    }

    /// <summary>The formats the callers save as; all are the binary .xls format.</summary>
    public enum FileFormatType { Default, Excel97, Excel2000, ExcelXP, Excel2003, Excel97To2003 }

    /// <summary>A workbook: a new empty one, or the one Open read.</summary>
    public class Excel
    {
        private IWorkbook workbook;
        private Worksheets worksheets;

        public Excel()
        {
            workbook = new HSSFWorkbook();
            workbook.CreateSheet("Sheet1");
            worksheets = new Worksheets(workbook);
        }

        public Worksheets Worksheets { get { return worksheets; } }

        public void Open(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                workbook = WorkbookFactory.Create(fs);
            worksheets = new Worksheets(workbook);
        }

        public void Save(Stream stream, FileFormatType fileFormatType)
        {
            workbook.Write(stream);
        }
    }

    public class Worksheets
    {
        private readonly IWorkbook workbook;

        internal Worksheets(IWorkbook workbook) { this.workbook = workbook; }

        public Worksheet this[int index] { get { return new Worksheet(workbook.GetSheetAt(index)); } }
    }

    public class Worksheet
    {
        internal Worksheet(ISheet sheet) { Cells = new Cells(sheet); }

        public Cells Cells { get; private set; }
    }

    public class Cells
    {
        private readonly ISheet sheet;

        internal Cells(ISheet sheet) { this.sheet = sheet; }

        public Cell this[int row, int column]
        {
            get
            {
                IRow r = sheet.GetRow(row) ?? sheet.CreateRow(row);
                return new Cell(r.GetCell(column) ?? r.CreateCell(column));
            }
        }

        /// <summary>Writes the table from (firstRow, firstColumn), with a header row first when asked.</summary>
        public int ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, byte firstColumn)
        {
            int row = firstRow;
            if (isFieldNameShown)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                    this[row, firstColumn + c].PutValue(dataTable.Columns[c].ColumnName);
                row++;
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                for (int c = 0; c < dataTable.Columns.Count; c++)
                    this[row, firstColumn + c].PutValue(dr[c]);
                row++;
            }
            return row - firstRow;
        }

        /// <summary>Removes totalRows rows from row on and moves the rows below up.</summary>
        public void DeleteRows(int row, int totalRows)
        {
            if (totalRows <= 0) return;
            for (int i = row; i < row + totalRows; i++)
            {
                IRow r = sheet.GetRow(i);
                if (r != null) sheet.RemoveRow(r);
            }
            if (row + totalRows <= sheet.LastRowNum)
                sheet.ShiftRows(row + totalRows, sheet.LastRowNum, -totalRows);
        }
    }

    public class Cell
    {
        private readonly ICell cell;

        internal Cell(ICell cell) { this.cell = cell; }

        /// <summary>Numbers are stored as numbers, anything else as its text.</summary>
        public void PutValue(object value)
        {
            if (value == null || value == DBNull.Value) cell.SetCellValue("");
            else if (value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal)
                cell.SetCellValue(Convert.ToDouble(value));
            else if (value is bool) cell.SetCellValue((bool)value);
            else cell.SetCellValue(value.ToString());
        }
    }
}
