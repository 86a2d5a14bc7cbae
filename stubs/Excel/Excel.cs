// 替身：代替 Microsoft Excel 的 COM 自动化（Excel 无法在此机器上运行）。
// 只含 OperateExcel 调用的成员，读取交给 NPOI；Quit 与 Visible 不做任何事。
using System;
using System.IO;
using NPOI.SS.UserModel;

namespace Excel
{
    /// <summary>
    /// Excel应用程序
    /// </summary>
    public interface Application
    {
        bool Visible { get; set; }
        Workbooks Workbooks { get; }
        void Quit();
    }

    /// <summary>
    /// Excel应用程序（替身，不启动任何进程）
    /// </summary>
    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public void Quit()
        {
        }
    }

    /// <summary>
    /// 工作簿集合
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// 用NPOI读入文件（.xls或.xlsx），其余参数与Excel同形而不起作用
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            using (FileStream stream = File.OpenRead(Filename))
            {
                return new Workbook(WorkbookFactory.Create(stream));
            }
        }
    }

    /// <summary>
    /// 工作簿
    /// </summary>
    public class Workbook
    {
        private readonly IWorkbook workbook;

        internal Workbook(IWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public Sheets Worksheets
        {
            get { return new Sheets(workbook); }
        }
    }

    /// <summary>
    /// 工作表集合
    /// </summary>
    public class Sheets
    {
        private readonly IWorkbook workbook;

        internal Sheets(IWorkbook workbook)
        {
            this.workbook = workbook;
        }

        /// <summary>
        /// 按Excel的习惯，下标从1开始
        /// </summary>
        public object get_Item(object Index)
        {
            // Excel's Sheets also accepts a sheet name as the index; this stub converts the index
            // to an integer, so a name throws.
            return new Worksheet(workbook.GetSheetAt(Convert.ToInt32(Index) - 1));
        }
    }

    /// <summary>
    /// 工作表
    /// </summary>
    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// 以两个单元格地址（如"A5"、"B5"）取区域
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            // Excel's get_Range also accepts a single "A1:B2" string, "$A$1" forms or Range
            // objects; this stub parses only two plain addresses such as "A5".
            int firstRow, firstColumn, lastRow, lastColumn;
            Address(Cell1.ToString(), out firstRow, out firstColumn);
            Address(Cell2.ToString(), out lastRow, out lastColumn);
            return new Range(sheet, firstRow, firstColumn, lastRow, lastColumn);
        }

        /// <summary>
        /// 把"AB12"拆为从0起的行号与列号
        /// </summary>
        private static void Address(string cell, out int row, out int column)
        {
            int i = 0;
            column = 0;
            while (char.IsLetter(cell[i]))
                column = column * 26 + char.ToUpperInvariant(cell[i++]) - 'A' + 1;
            column -= 1;
            row = int.Parse(cell.Substring(i)) - 1;
        }
    }

    /// <summary>
    /// 单元格区域
    /// </summary>
    public class Range
    {
        private readonly ISheet sheet;
        private readonly int firstRow, firstColumn, lastRow, lastColumn;

        internal Range(ISheet sheet, int firstRow, int firstColumn, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.firstRow = firstRow;
            this.firstColumn = firstColumn;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        public Range Cells
        {
            get { return this; }
        }

        /// <summary>
        /// 与Excel相同：下标从1起的object[行, 列]，数字为double，文本为string，
        /// 布尔为bool，空的或不存在的单元格为null
        /// </summary>
        public object Value2
        {
            get
            {
                // For a one-cell range Excel returns the bare value rather than an array; this
                // stub always returns a two-dimensional array.
                Array values = Array.CreateInstance(typeof(object),
                    new int[] { lastRow - firstRow + 1, lastColumn - firstColumn + 1 }, new int[] { 1, 1 });
                for (int r = firstRow; r <= lastRow; r++)
                {
                    IRow row = sheet.GetRow(r);
                    for (int c = firstColumn; c <= lastColumn; c++)
                        values.SetValue(Value(row == null ? null : row.GetCell(c)), r - firstRow + 1, c - firstColumn + 1);
                }
                return values;
            }
        }

        private static object Value(ICell cell)
        {
            if (cell == null)
                return null;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// 文件来源的平台
    /// </summary>
    public enum XlPlatform
    {
        xlWindows = 2
    }
}
