// Stand-in for Microsoft.Office.Interop.Excel, for machines without Excel and COM. It holds only
// the members that DataAccess's ExcelTools and ExcelPaper call, and does the work through NPOI:
// opens the template workbook, writes cells, merges ranges, sets column widths and row heights,
// and saves the workbook where SaveAs asks.
using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename)
        {
            using (FileStream fs = File.OpenRead(Filename))
            {
                return new Workbook(WorkbookFactory.Create(fs));
            }
        }
    }

    public class Workbook
    {
        private readonly IWorkbook book;

        internal Workbook(IWorkbook book)
        {
            this.book = book;
            Worksheets = new Sheets(book);
        }

        public Sheets Worksheets { get; private set; }

        public void SaveAs(object Filename)
        {
            using (FileStream fs = File.Create(Filename.ToString()))
            {
                book.Write(fs);
            }
        }

        public void Close(object SaveChanges)
        {
            book.Close();
        }
    }

    public class Sheets
    {
        private readonly IWorkbook book;

        internal Sheets(IWorkbook book)
        {
            this.book = book;
        }

        /// <summary>Sheets are numbered from 1.</summary>
        public object this[object Index]
        {
            get { return new Worksheet(book.GetSheetAt(Convert.ToInt32(Index) - 1)); }
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public Range Cells
        {
            get { return new Range(sheet, 0, 0, sheet.Workbook.SpreadsheetVersion.LastRowIndex, sheet.Workbook.SpreadsheetVersion.LastColumnIndex); }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            CellReference from = new CellReference(Cell1.ToString());
            CellReference to = new CellReference(Cell2.ToString());
            return new Range(sheet, from.Row, from.Col, to.Row, to.Col);
        }
    }

    /// <summary>A block of cells, rows and columns counted from 0 as NPOI does.</summary>
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int firstRow, firstCol, lastRow, lastCol;

        internal Range(ISheet sheet, int firstRow, int firstCol, int lastRow, int lastCol)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstCol = firstCol;
            this.lastRow = lastRow;
            this.lastCol = lastCol;
        }

        /// <summary>The cell at RowIndex, ColumnIndex (from 1) of this range; setting it writes its text.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, Row(RowIndex), Col(ColumnIndex), Row(RowIndex), Col(ColumnIndex)); }
            set
            {
                IRow row = sheet.GetRow(Row(RowIndex)) ?? sheet.CreateRow(Row(RowIndex));
                ICell cell = row.GetCell(Col(ColumnIndex)) ?? row.CreateCell(Col(ColumnIndex));
                cell.SetCellValue(Convert.ToString(value));
            }
        }

        public object MergeCells
        {
            set
            {
                if (!Convert.ToBoolean(value))
                    return;
                // Excel merges an already merged range again without complaint; NPOI would throw.
                foreach (CellRangeAddress merged in sheet.MergedRegions)
                    if (merged.FirstRow == firstRow && merged.LastRow == lastRow && merged.FirstColumn == firstCol && merged.LastColumn == lastCol)
                        return;
                sheet.AddMergedRegion(new CellRangeAddress(firstRow, lastRow, firstCol, lastCol));
            }
        }

        /// <summary>In characters, as Excel counts them.</summary>
        public object ColumnWidth
        {
            set
            {
                for (int c = firstCol; c <= lastCol; c++)
                    sheet.SetColumnWidth(c, (int)(Convert.ToDouble(value) * 256));
            }
        }

        /// <summary>In points.</summary>
        public object RowHeight
        {
            set
            {
                for (int r = firstRow; r <= lastRow; r++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).HeightInPoints = Convert.ToSingle(value);
            }
        }

        private int Row(object index)
        {
            return firstRow + Convert.ToInt32(index) - 1;
        }

        private int Col(object index)
        {
            return firstCol + Convert.ToInt32(index) - 1;
        }
    }
}
