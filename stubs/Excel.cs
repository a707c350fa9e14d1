// Stand-in for Excel's automation interface (Microsoft.Office.Interop.Excel): a plain replacement,
// not Excel. There is no Excel and no COM here. It holds only what ExportTo uses: the cells that are
// set through ranges, and SaveCopyAs, which writes them to the file as plain text a spreadsheet
// opens (one line a row, cells separated by tabs, UTF-8).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATWorksheet = -4167
    }

    public class ApplicationClass
    {
        public bool Visible { get; set; }
        public bool UserControl { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Sheets Worksheets { get; } = new Sheets();
        public bool Saved { get; set; }

        /// <summary>Writes the first sheet's cells from A1 to the last one set.</summary>
        public void SaveCopyAs(object filename)
        {
            Worksheet sheet = (Worksheet)Worksheets.get_Item(1);
            StringBuilder text = new StringBuilder();
            for (int row = 1; row <= sheet.LastRow; row++)
            {
                string[] line = new string[sheet.LastColumn];
                for (int col = 1; col <= sheet.LastColumn; col++)
                {
                    object value;
                    sheet.Cells.TryGetValue(Tuple.Create(row, col), out value);
                    line[col - 1] = Convert.ToString(value);
                }
                text.Append(string.Join("\t", line)).Append("\r\n");
            }
            File.WriteAllText(filename.ToString(), text.ToString(), new UTF8Encoding(false));
        }
    }

    public class Sheets
    {
        private readonly Worksheet first = new Worksheet();

        public object get_Item(object index)
        {
            return Convert.ToInt32(index) == 1 ? first : null;
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> Cells = new Dictionary<Tuple<int, int>, object>();
        internal int LastRow, LastColumn;

        /// <summary>The range between two corner cells such as "A1" and "Y1", given in either order.</summary>
        public Range get_Range(object cell1, object cell2)
        {
            int row1, col1, row2, col2;
            Parse(cell1.ToString(), out row1, out col1);
            Parse(cell2.ToString(), out row2, out col2);
            return new Range(this, Math.Min(row1, row2), Math.Min(col1, col2), Math.Max(row1, row2), Math.Max(col1, col2));
        }

        private static void Parse(string cell, out int row, out int col)
        {
            int i = 0;
            col = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++)
                col = col * 26 + (char.ToUpperInvariant(cell[i]) - 'A' + 1);
            row = int.Parse(cell.Substring(i));
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int top, left, bottom, right;

        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
        }

        /// <summary>Setting an array fills the range's cells left to right, row by row.</summary>
        public object Value2
        {
            set
            {
                System.Collections.IEnumerator values = ((Array)value).GetEnumerator();
                for (int row = top; row <= bottom; row++)
                    for (int col = left; col <= right && values.MoveNext(); col++)
                        sheet.Cells[Tuple.Create(row, col)] = values.Current;
                sheet.LastRow = Math.Max(sheet.LastRow, bottom);
                sheet.LastColumn = Math.Max(sheet.LastColumn, right);
            }
        }
    }
}
