// Stand-in for Excel's COM interop (outside code: Excel cannot run here and no interop package is
// served), with only the types and members Epdm.OperationLogic's report exports call (the Export… pieces of
// UploadFileInfoClass and UploadFileInfoClass_New). It hands the work on to NPOI: Workbooks.Open
// reads the template, cells and rows are written into NPOI's workbook, SaveAs writes a real
// .xls/.xlsx file.
// Built twice from this one file: as Interop.Excel (namespace Excel) and, with INTEROP defined, as
// Microsoft.Office.Interop.Excel (namespace Microsoft.Office.Interop.Excel).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;

#if INTEROP
namespace Microsoft.Office.Interop.Excel
#else
namespace Excel
#endif
{
    public enum XlRangeValueDataType { xlRangeValueDefault = 10 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        private readonly List<Workbook> books = new List<Workbook>();

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public bool Visible { get; set; }

        /// <summary>The main window's handle: none here, as no Excel window is opened.</summary>
        public int Hwnd
        {
            get { return 0; }
        }

        public Workbooks Workbooks { get; private set; }

        public Workbook ActiveWorkbook
        {
            get { return books.Count == 0 ? null : books[books.Count - 1]; }
        }

        public Sheets Worksheets
        {
            get { return ActiveWorkbook.Worksheets; }
        }

        public object ActiveSheet
        {
            get { return ActiveWorkbook == null ? null : ActiveWorkbook.ActiveSheet; }
        }

        /// <summary>The cells of the active sheet.</summary>
        public Range Cells
        {
            get { return ((_Worksheet)ActiveSheet).Cells; }
        }

        internal void Add(Workbook book)
        {
            books.Add(book);
        }

        /// <summary>Closes every workbook without saving.</summary>
        public void Quit()
        {
            foreach (Workbook book in books) book.Book.Close();
            books.Clear();
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly Application app;

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        /// <summary>Reads the workbook file (.xls or .xlsx); the other arguments keep their defaults.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local = null)
        {
            IWorkbook book;
            using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read))
                book = WorkbookFactory.Create(fs);
            Workbook result = new Workbook(book);
            app.Add(result);
            return result;
        }
    }

    public class _Workbook
    {
        internal readonly IWorkbook Book;
        private readonly Sheets sheets;

        internal _Workbook(IWorkbook book)
        {
            Book = book;
            sheets = new Sheets(this);
        }

        public bool Saved { get; set; }

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        public object ActiveSheet
        {
            get { return sheets[Book.ActiveSheetIndex + 1]; }
        }

        /// <summary>Writes the workbook to Filename; the other arguments keep their defaults.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout)
        {
            Book.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll();
            using (FileStream fs = new FileStream((string)Filename, FileMode.Create, FileAccess.Write))
                Book.Write(fs, true);
            Saved = true;
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(IWorkbook book) : base(book)
        {
        }
    }

    public class Sheets
    {
        private readonly _Workbook book;
        private readonly Dictionary<int, Worksheet> made = new Dictionary<int, Worksheet>();

        internal Sheets(_Workbook book)
        {
            this.book = book;
        }

        /// <summary>The sheet at a 1-based index.</summary>
        public object this[object Index]
        {
            get
            {
                int i = Convert.ToInt32(Index) - 1;
                Worksheet sheet;
                if (!made.TryGetValue(i, out sheet))
                    made[i] = sheet = new Worksheet(book, book.Book.GetSheetAt(i));
                return sheet;
            }
        }
    }

    public class _Worksheet
    {
        internal readonly _Workbook Parent;
        internal readonly ISheet Sheet;

        internal _Worksheet(_Workbook parent, ISheet sheet)
        {
            Parent = parent;
            Sheet = sheet;
        }

        public void Activate()
        {
            Parent.Book.SetActiveSheet(Parent.Book.GetSheetIndex(Sheet));
        }

        public Range Cells
        {
            get { return new Range(this, 0, 0, -1, -1); }
        }

        public Range Rows
        {
            get { return new Range(this, 0, 0, -1, -1) { rowsOnly = true }; }
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(_Workbook parent, ISheet sheet) : base(parent, sheet)
        {
        }
    }

    /// <summary>A block of cells (0-based first row/column; -1 as last means to the sheet's end).</summary>
    public class Range
    {
        private readonly _Worksheet ws;
        private readonly int row, col, lastRow, lastCol;
        internal bool rowsOnly;

        internal Range(_Worksheet ws, int row, int col, int lastRow, int lastCol)
        {
            this.ws = ws;
            this.row = row;
            this.col = col;
            this.lastRow = lastRow;
            this.lastCol = lastCol;
        }

        /// <summary>Cells[row, column] (1-based) is that cell; Rows[row, missing] is that whole row. Setting it sets the cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = row + Convert.ToInt32(RowIndex) - 1;
                if (rowsOnly || ColumnIndex == null || ColumnIndex is System.Reflection.Missing)
                    return new Range(ws, r, 0, r, -1);
                int c = col + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(ws, r, c, r, c);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        private ICell Cell(bool create)
        {
            IRow r = ws.Sheet.GetRow(row) ?? (create ? ws.Sheet.CreateRow(row) : null);
            if (r == null) return null;
            return r.GetCell(col) ?? (create ? r.CreateCell(col) : null);
        }

        /// <summary>The top-left cell's value: a number as double, else its text; null when empty.</summary>
        public object Value2
        {
            get
            {
                ICell cell = Cell(false);
                if (cell == null) return null;
                CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                switch (type)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.String: return cell.StringCellValue == "" ? null : cell.StringCellValue;
                    default: return null;
                }
            }
            set
            {
                ICell cell = Cell(true);
                double number;
                if (value == null || value is DBNull) cell.SetBlank();
                else if (value is bool) cell.SetCellValue((bool)value);
                else if (value is DateTime) cell.SetCellValue((DateTime)value);
                else if (value is string && !double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    cell.SetCellValue((string)value);
                else if (value is IConvertible && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    cell.SetCellValue(number);   // Excel stores text that reads as a number as that number
                else cell.SetCellValue(value.ToString());
            }
        }

        public object Value
        {
            get { return Value2; }
            set { Value2 = value; }
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            Value2 = value;
        }

        /// <summary>The value as shown.</summary>
        public object Text
        {
            get
            {
                ICell cell = Cell(false);
                return cell == null ? "" : new DataFormatter(CultureInfo.InvariantCulture).FormatCellValue(cell);
            }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        /// <summary>Inserts empty rows at this range's rows, moving the rows below down.</summary>
        public object Insert(object Shift)
        {
            int count = lastRow - row + 1;
            if (row <= ws.Sheet.LastRowNum)
                ws.Sheet.ShiftRows(row, ws.Sheet.LastRowNum, count, true, false);
            return true;
        }

        internal void Bold(bool bold)
        {
            ICell cell = Cell(true);
            IWorkbook book = ws.Parent.Book;
            IFont font = book.CreateFont();
            font.IsBold = bold;
            ICellStyle style = book.CreateCellStyle();
            style.CloneStyleFrom(cell.CellStyle);
            style.SetFont(font);
            cell.CellStyle = style;
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            get { return null; }
            set { range.Bold(Convert.ToBoolean(value)); }
        }
    }
}
