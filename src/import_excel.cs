using System;
using System.Data;
using System.Data.SqlClient;
using NPOI.SS.UserModel;
using System.IO;
namespace Execl
{
    /// <summary>
    /// xsl格式、xlsx格式支持类
    /// </summary>
    class import_excel
    {

        #region 属性

        /// <summary>
        /// excel路径
        /// </summary>
        private string filepath;

        /// <summary>
        /// 已打开的工作簿
        /// </summary>
        private static IWorkbook workbook;

        /// <summary>
        /// excel路径
        /// </summary>
        public string Filepath
        {
            get { return filepath; }
            set { filepath = value; }
        }

        /// <summary>
        /// Excel和数据匹配关系集合
        /// </summary>
        public ParameterCollection Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }
        private ParameterCollection parameters = new ParameterCollection();
        #endregion

        #region 构造
        public import_excel()
        {
        }
        /// <summary>
        /// 按路径打开excel
        /// </summary>
        /// <param name="filepath"></param>
        public import_excel(string filepath)
        {
            this.filepath = filepath;
            OpenFile();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 从excel中读取worksheet
        /// </summary>
        public void OpenFile()
        {
            using (FileStream readfiles = System.IO.File.OpenRead(Filepath))
            {
                // WorkbookFactory detects .xls or .xlsx from content; the stream can close
                // afterwards because the workbook is loaded into memory.
                workbook = WorkbookFactory.Create(readfiles); //文件混合转化2003版格式和2010.2以上
            }
        }
        /// <summary>
        /// 读取datatable
        /// </summary>
        /// <param name="rowindex">起始行</param>
        /// <param name="rowsize">获取多少行</param>
        /// <param name="cellindex">起始列</param>
        /// <param name="cellsize">读取列数</param>
        /// <returns></returns>
        public DataTable ToDataTable(int rowindex, int rowsize, int cellindex, int cellsize)
        {
            // Only the first sheet is read, and the workbook is static, so the last opened file is
            // shared by every instance.
            ISheet sheet = workbook.GetSheetAt(0);
            DataTable table = new DataTable();
            // Matched column numbers are kept as ",-1,3,5,"; delimiters on both sides stop 1 from
            // matching inside 12.
            string index = ",-1,";
            for (int a = cellindex; a < cellindex + cellsize; ++a)
            {
                for (int j = 0; j < Parameters.Count; ++j)
                {
                    // Row 0 must be the header row; a header cell missing from the mapping, or
                    // blank, is skipped and gets no table column.
                    if (Parameters[j].Excelfield.Trim() == sheet.GetRow(0).GetCell(a, MissingCellPolicy.CREATE_NULL_AS_BLANK).ToString().Trim())
                    {
                        index += a + ",";
                        DataColumn dc = new DataColumn(Parameters[j].Datafield.Trim());
                        table.Columns.Add(dc);
                        break;
                    }
                }
            }
            // Data starts after rowindex; rowindex 0 with rowsize 10 reads sheet rows 1 to 10.
            for (int i = rowindex + 1; i <= rowindex + rowsize; ++i)
            {
                DataRow row = table.NewRow();
                // Table columns exist only for matched headers, in sheet order, so column counts
                // the matched cells to find the one this value goes to.
                // A row missing from the sheet reads as blank cells, and a formula cell as the
                // result Excel saved with it.
                int column = 0;
                for (int a = cellindex; a < cellindex + cellsize; ++a)
                {
                    if (index.IndexOf("," + a.ToString() + ",") >= 0)
                    {
                        ICell cell = (sheet.GetRow(i) ?? sheet.CreateRow(i)).GetCell(a, MissingCellPolicy.CREATE_NULL_AS_BLANK); //神经判定常用变量风格
                        switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                        {
                            case CellType.String:
                                row[column] = cell.StringCellValue;
                                break;
                            case CellType.Numeric:
                                row[column] = cell.NumericCellValue;
                                break;
                            case CellType.Boolean:
                                row[column] = cell.BooleanCellValue;
                                break;
                            case CellType.Error:
                                row[column] = cell.ErrorCellValue;
                                break;
                            default:
                                row[column] = "";
                                break;
                        }
                        column++;
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// 读取datatable
        /// </summary>
        /// <param name="rowindex">起始行</param>
        /// <param name="cellindex">起始列</param>
        /// <param name="cellsize">读取列数</param>
        /// <returns></returns>
        public DataTable ToDataTable(int rowindex, int cellindex, int cellsize)
        {
            ISheet sheet = workbook.GetSheetAt(0);
            DataTable table = new DataTable();
            string index = ",-1,";
            for (int a = cellindex; a < cellindex + cellsize; ++a)
            {
                for (int j = 0; j < Parameters.Count; ++j)
                {
                    if (Parameters[j].Excelfield.Trim() == sheet.GetRow(0).GetCell(a, MissingCellPolicy.CREATE_NULL_AS_BLANK).ToString().Trim())
                    {
                        index += a + ",";
                        DataColumn dc = new DataColumn(Parameters[j].Datafield.Trim());
                        table.Columns.Add(dc);
                        break;
                    }
                }
            }
            // LastRowNum is zero-based and inclusive, hence <= here.
            for (int i = rowindex + 1; i <= sheet.LastRowNum; ++i) 
            {
                DataRow row = table.NewRow(); 
                int column = 0;
                for (int a = cellindex; a < cellindex + cellsize; ++a) 
                {
                    if (index.IndexOf("," + a.ToString() + ",") >= 0)
                    {
                        ICell cell = (sheet.GetRow(i) ?? sheet.CreateRow(i)).GetCell(a, MissingCellPolicy.CREATE_NULL_AS_BLANK); //神经判定常用变量风格
                        switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                        {
                            case CellType.String:
                                row[column] = cell.StringCellValue;
                                break;
                            case CellType.Numeric:
                                row[column] = cell.NumericCellValue;
                                break;
                            case CellType.Boolean:
                                row[column] = cell.BooleanCellValue;
                                break;
                            case CellType.Error:
                                row[column] = cell.ErrorCellValue;
                                break;
                            default:
                                row[column] = "";
                                break;
                        }
                        column++;
                    }
                }
                table.Rows.Add(row);
            }
            return table;
        }
        /// <summary>
        /// 将DATATABLE中的内容导入进数据库
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="tablename"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public bool ToServer(DataTable dt, string tablename, string conStr)
        {
            SqlConnection sqlCon = new SqlConnection(conStr);
            SqlBulkCopy sqlBC = new SqlBulkCopy(sqlCon);
            sqlBC.DestinationTableName = tablename; //要插入的表的表名
            //数据库字段和导入列的对应关系
            foreach (DataColumn i in dt.Columns)
            {
                // Source and destination names are the same, so the DataTable column names must
                // equal the database column names.
                sqlBC.ColumnMappings.Add(i.ColumnName, i.ColumnName);
            }
            sqlBC.BatchSize = dt.Rows.Count; ////每一批次中的行数
            try
            {
                sqlCon.Open();
                if (dt != null && dt.Rows.Count != 0)
                    sqlBC.WriteToServer(dt);
            }
            catch (Exception)
            {
                // On failure the batch is split in half and each half retried recursively, so good
                // rows still load and a failing single row, or an empty table, is the base case.
                if (dt.Rows.Count <= 1) return false;
                int newcount = dt.Rows.Count / 2;
                DataTable newdt = dt.Clone();
                for (int i = 0; i < newcount; ++i)
                    newdt.ImportRow(dt.Rows[i]);
                ToServer(newdt, tablename, conStr);
                newdt.Clear();
                for (int i = newcount; i < dt.Rows.Count; ++i)
                    newdt.ImportRow(dt.Rows[i]);
                ToServer(newdt, tablename, conStr);
                // Both halves are tried whatever the other gave; false tells the caller that at
                // least one row did not load.
                return false;
            }
            finally
            {
                sqlCon.Close();
                if (sqlBC != null)
                    sqlBC.Close();
            }
            return true;
        }
        #endregion
    }
}
