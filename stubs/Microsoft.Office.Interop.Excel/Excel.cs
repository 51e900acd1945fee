// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program that cannot run here and
// its interop assembly is not served by the package registry. Only the types and members that
// 详细参数.button1_Click calls are here. Cells are kept in memory, and Worksheet.SaveAs writes a
// real .xls file with NPOI. Formatting calls are accepted; only the column width reaches the file.
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignCenter = -4108 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlThick = 4 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class ApplicationClass
    {
        public ApplicationClass() { Workbooks = new Workbooks(); }
        public ApplicationClass Application { get { return this; } }
        public Workbooks Workbooks { get; private set; }
        public bool Visible { get; set; }

        /// <summary>The cells of the active sheet of the workbook added last.</summary>
        public Range Cells { get { return Workbooks.Last.ActiveSheet.Cells; } }

        public void Quit() { Workbooks.Close(); }
    }

    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();
        internal Workbook Last { get { return books[books.Count - 1]; } }

        public Workbook Add(object Template)
        {
            Workbook book = new Workbook(this);
            books.Add(book);
            return book;
        }

        internal void Remove(Workbook book) { books.Remove(book); }
        public void Close() { books.Clear(); }
    }

    public class Workbook
    {
        private readonly Workbooks owner;
        internal Workbook(Workbooks owner) { this.owner = owner; ActiveSheet = new Worksheet(); }
        public Worksheet ActiveSheet { get; private set; }
        public void Close(params object[] options) { owner.Remove(this); }
    }

    public class Worksheet
    {
        internal readonly Dictionary<long, object> values = new Dictionary<long, object>();
        internal readonly List<Range> merged = new List<Range>();
        internal double columnWidth;

        public Worksheet() { Name = "Sheet1"; }
        public string Name { get; set; }
        public Range Cells { get { return new Range(this, 1, 1, 65536, 256); } }
        public Range Rows { get { return Cells; } }

        public Range get_Range(object Cell1, object Cell2)
        {
            Range first = Cell1 as Range ?? Range.FromAddress(this, (string)Cell1);
            Range last = Cell2 as Range ?? Range.FromAddress(this, (string)Cell2);
            return new Range(this, first.row1, first.column1, last.row2, last.column2);
        }

        public void SaveAs(string Filename, params object[] options)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            NPOI.SS.UserModel.ISheet sheet = book.CreateSheet(Name);
            if (columnWidth > 0) sheet.DefaultColumnWidth = (int)columnWidth;
            foreach (KeyValuePair<long, object> cell in values)
            {
                int row = (int)(cell.Key >> 16) - 1, column = (int)(cell.Key & 0xFFFF) - 1;
                NPOI.SS.UserModel.IRow line = sheet.GetRow(row) ?? sheet.CreateRow(row);
                // Every value is saved as text, unlike Excel, where a number set through Value2
                // stays a number.
                line.CreateCell(column).SetCellValue(System.Convert.ToString(cell.Value));
            }
            foreach (Range range in merged)
                sheet.AddMergedRegion(new CellRangeAddress(range.row1 - 1, range.row2 - 1, range.column1 - 1, range.column2 - 1));
            using (FileStream file = new FileStream(Filename, FileMode.Create))
                book.Write(file);
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        internal readonly int row1, column1, row2, column2;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            this.row1 = row1; this.column1 = column1; this.row2 = row2; this.column2 = column2;
            Font = new Font();
            Borders = new Borders();
        }

        /// <summary>An address such as "AD1": column letters, then the row number.</summary>
        internal static Range FromAddress(Worksheet sheet, string address)
        {
            int i = 0, column = 0;
            for (; char.IsLetter(address[i]); i++) column = column * 26 + char.ToUpper(address[i]) - 'A' + 1;
            int row = int.Parse(address.Substring(i));
            return new Range(sheet, row, column, row, column);
        }

        private static long Key(int row, int column) { return ((long)row << 16) | (long)column; }

        /// <summary>The cell at a row and column counted from this range's top left, both from 1.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = row1 + System.Convert.ToInt32(RowIndex) - 1, column = column1 + System.Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public object Value2
        {
            set
            {
                for (int row = row1; row <= row2; row++)
                    for (int column = column1; column <= column2; column++)
                        sheet.values[Key(row, column)] = value;
            }
        }

        /// <summary>
        /// Across is ignored, so the whole range becomes one merged region, while Excel with Across
        /// true merges each row separately.
        /// </summary>
        public object Merge(object Across) { sheet.merged.Add(this); return null; }
        public Range EntireColumn { get { return new Range(sheet, 1, column1, 65536, column2); } }
        /// <summary>
        /// Sets one width for every column of the sheet, unlike Excel, which changes only this
        /// range's columns.
        /// </summary>
        public object ColumnWidth { set { sheet.columnWidth = System.Convert.ToDouble(value); } }
        /// <summary>
        /// Does nothing in this stub, while Excel fits the column widths to their contents.
        /// </summary>
        public object AutoFit() { return null; }
        public Font Font { get; private set; }
        public object HorizontalAlignment { get; set; }
        public Borders Borders { get; private set; }
        /// <summary>
        /// Draws no border in this stub, unlike Excel, which outlines the range.
        /// </summary>
        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color) { return null; }
    }

    public class Font
    {
        public object Size { get; set; }
        public object Name { get; set; }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }
}
