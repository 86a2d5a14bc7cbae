/*
 * Reads the first worksheet of an Excel workbook into a DataTable of string columns, using Excel
 * automation. ImportExcelToDB opens the file read-only and creates colNum columns named by letter.
 * It then reads one row range at a time from contentStartOfRow, and ArrayToStringArray turns each
 * row's cell array into strings. Errors are shown in a message box, and the table built so far is
 * returned.
 */
using Excel;
using System;
using System.Data;
using System.Windows.Forms;

namespace Execl
{
    class OperateExcel
    {
        /// <summary>
        /// 将数组转为string
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public string[] ArrayToStringArray(Array array)
        {
            string[] strarray = new string[array.Length];

            // Value2 of a one-row range is a 1-based two-dimensional array, so the row index stays
            // 1 and i runs over columns 1..Length; empty cells become empty strings.
            for (int i = 1; i <= array.Length; i++)
            {
                if (array.GetValue(1, i) == null)
                    strarray[i - 1] = "";
                else
                    strarray[i - 1] = array.GetValue(1, i).ToString();
            }
            return strarray;

        }
        /// <summary>
        /// 导入Excel到数据库中
        /// </summary>
        /// <param name="fullFileNameOfExcel">excel文件名称（全称）</param>
        /// <param name="colNum">excel中的列数量</param>
        /// <param name="contentStartOfRow">excel中真正内容开始的行数</param>
        /// <returns></returns>
        public DataTable ImportExcelToDB(string fullFileNameOfExcel, int colNum, int contentStartOfRow, string excelMaxColumnName, int primaryKeyOfExcel)
        {
            DataTable dt = new DataTable();
            try
            {
                Excel.Application excel = new Excel.ApplicationClass();
                excel.Visible = false;       //excel对用户不可见
                #region//开始打开Excel数据部分
                // With an empty name no workbook is opened; Excel is still quit and a table with
                // no columns is returned.
                if (fullFileNameOfExcel != "")
                {
                    try
                    {
                        Excel.Workbook workbook = excel.Workbooks.Open(fullFileNameOfExcel, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "", false, false, 0, 0, 0, true);
                        Excel.Sheets sheets = workbook.Worksheets;
                        string colName = "";
                        for (int i = 0; i < colNum; i++)//动态创建table中的列
                        {
                            // Columns 0 to 25 get A to Z; from i = 26 the name is A plus the
                            // character at i + 39, so 26 gives AA and 27 gives AB.
                            if (65 + i < 91)
                                colName = ((char)(65 + i)).ToString();//ASCLL码：65-90是大写字母，97-122为小写字母
                            else
                                colName = "A" + ((char)(i + 39)).ToString();//超过大写字母的，就加一个字母在前面
                            dt.Columns.Add(colName, typeof(string));
                        }
                        Excel.Worksheet worksheet = (Excel.Worksheet)sheets.get_Item(1);//excel中的第一张sheet
                        // Rows are read from contentStartOfRow up to 65535 and stop at the first
                        // row whose cell in column primaryKeyOfExcel (1-based within the range) is
                        // empty.
                        for (int i = contentStartOfRow; i < 65536; i++)//Excel的总行数：（1048576）和总列数：16384列
                        {
                            //这里读取数据的范围定义为A(从A列开始)到excelMaxColumnName（读取Excel的内容结束的那一列--最大列）
                            Excel.Range range = worksheet.get_Range("A" + i.ToString(), excelMaxColumnName + i.ToString());
                            Array myValues = range.Cells.Value2 as Array;
                            if (myValues.GetValue(1, primaryKeyOfExcel) == null)//用来判断Excel中某一行的主键列为空即跳出Excel数据的读取
                                break;//break这里是为了跳出for循环，不再读Excel
                            string[] rowDataArray = ArrayToStringArray(myValues);//这里要手动将数据转为字符数组类型
                            DataRow dr = dt.NewRow();
                            // Each cell fills one table column, so colNum must cover the range
                            // width; otherwise the exception goes to the inner catch and the rows
                            // added so far are kept.
                            for (int j = 0; j < myValues.Length; j++)
                            {
                                dr[j] = rowDataArray[j];
                            }

                            dt.Rows.Add(dr);

                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Excel读取错误，或数据格式不对，或数据库不能连接：" + ex.ToString());
                    }
                }
                excel.Quit();//退出并关闭Excel程序
                #endregion 开始Excel数据区----END   

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return dt;

        }
    }
}
