/*
 * Loads a reference sheet into dgv_one and a sheet of names into dgv_two, fills each row's result
 * cell with the routine picked in cbx_engine, and writes dgv_two to a database table. Data moves
 * from the file dialog through ImportOne or ImportTwo into the grids. AiContrast then reads each
 * name cell, and Recognize maps the selected index to one Intelligent method, passing dgv_one with
 * column indexes 0 and 1. Both grids and the Intelligent instance in ai are shared by every step.
 * ToServer saves whatever dgv_two holds at that moment, whether or not its result cells were
 * filled. Messages and progress go to lbx_info through Intelligent.prompt_info.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;

namespace Execl
{
    /// <summary>
    /// 智能对照：导入对照库与待识别，按所选引擎识别，结果入库
    /// </summary>
    public partial class Form_ai_contrast : Form
    {
        #region 属性
        /// <summary>
        /// 智能问题选择引擎
        /// </summary>
        private Intelligent ai = new Intelligent();
        #endregion

        #region 构造
        public Form_ai_contrast()
        {
            InitializeComponent();
            ExtensionMethods.DoubleBuffered(dgv_one, true);
            ExtensionMethods.DoubleBuffered(dgv_two, true);
            // Index 0 is the first item, 全等, which Recognize sends to Intelligent_than; without
            // this the drop-down list starts with no selection (-1), which would fall to
            // Recognize's default branch.
            cbx_engine.SelectedIndex = 0;
        }
        #endregion

        #region 导入
        private void btn_import_one_Click(object sender, EventArgs e)
        {
            string path = ChooseExcel();
            if (path != null)
                ImportOne(path);
        }

        private void btn_import_two_Click(object sender, EventArgs e)
        {
            string path = ChooseExcel();
            if (path != null)
                ImportTwo(path);
        }

        /// <summary>
        /// 选择Excel文件，取消时为null
        /// </summary>
        /// <returns></returns>
        private string ChooseExcel()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Excel文件|*.xls;*.xlsx";
                // Returning null on cancel lets both click handlers skip the import, and the using
                // block disposes the dialog on every path.
                return ofd.ShowDialog(this) == DialogResult.OK ? ofd.FileName : null;
            }
        }

        /// <summary>
        /// 盘符存在与否，不存在时记入提示
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool DriveExist(string path)
        {
            if (Intelligent.drive_exist(path))
                return true;
            Intelligent.prompt_info("盘符不存在：" + path, "1", lbx_info);
            return false;
        }

        /// <summary>
        /// 导入对照库：A列名称、B列结果，第2行起，A列为空即止
        /// </summary>
        /// <param name="path">excel路径</param>
        public void ImportOne(string path)
        {
            if (!DriveExist(path))
                return;
            // dgv_one generates its columns from whatever table is returned, and a new import
            // replaces the previous data rather than adding to it; Recognize relies only on column
            // positions 0 and 1.
            dgv_one.DataSource = new OperateExcel().ImportExcelToDB(path, 2, 2, "B", 1);
            Intelligent.prompt_info("对照库" + dgv_one.Rows.Count + "行：" + path, "1", lbx_info);
        }

        /// <summary>
        /// 导入待识别：按dgv_two各列的表头读取第一张sheet
        /// </summary>
        /// <param name="path">excel路径</param>
        public void ImportTwo(string path)
        {
            if (!DriveExist(path))
                return;
            import_excel excel = new import_excel(path);
            // Each grid column passes its Name with its HeaderText (name with 名称, result with 结果).
            // Because dgv_two does not generate columns, only table columns matching the
            // DataPropertyName values name and result are shown.
            foreach (DataGridViewColumn column in dgv_two.Columns)
                excel.Parameters.Add(column.Name, column.HeaderText);
            dgv_two.DataSource = excel.ToDataTable(0, 0, dgv_two.Columns.Count);
            Intelligent.prompt_info("待识别" + dgv_two.Rows.Count + "行：" + path, "1", lbx_info);
        }
        #endregion

        #region 智能对照
        private void btn_ai_contrast_Click(object sender, EventArgs e)
        {
            AiContrast();
        }

        /// <summary>
        /// 以所选引擎逐行识别dgv_two的名称，把结果写入其结果列
        /// </summary>
        public void AiContrast()
        {
            DateTime start = DateTime.Now;
            int found = 0;
            Intelligent.prompt_info("", "0", lbx_info);
            Intelligent.prompt_info("开始智能对照：" + start.ToString("yyyy-MM-dd HH:mm:ss"), "1", lbx_info);
            Intelligent.prompt_info("引擎：" + cbx_engine.Text, "1", lbx_info);
            Intelligent.prompt_info("进度：0/" + dgv_two.Rows.Count, "1", lbx_info);
            // AllowUserToAddRows is false, so every grid row is a data row and Rows.Count equals
            // the number of names; with no rows the loop is skipped and the summary reads 0/0.
            foreach (DataGridViewRow row in dgv_two.Rows)
            {
                // Convert.ToString turns a null or DBNull cell into an empty string, so Recognize
                // never receives null.
                string answer = Recognize(Convert.ToString(row.Cells["name"].Value));
                // A null answer is written as an empty string but not counted, so found counts
                // only matched names; for 10 rows with 7 answers the summary shows 识别7/10.
                row.Cells["result"].Value = answer ?? "";
                if (answer != null)
                    found++;
                Intelligent.prompt_info("进度：" + (row.Index + 1) + "/" + dgv_two.Rows.Count, "3", lbx_info);
            }
            Intelligent.prompt_info("", "2", lbx_info);
            Intelligent.prompt_info("识别" + found + "/" + dgv_two.Rows.Count + "行，用时" + ai.DateDiff(DateTime.Now, start), "1", lbx_info);
            Intelligent.ClearMemory();
        }

        /// <summary>
        /// 以所选引擎在dgv_one中识别：第0列搜索，第1列为结果
        /// </summary>
        /// <param name="str_get_value">名称</param>
        /// <returns>结果，无则null</returns>
        private string Recognize(string str_get_value)
        {
            // Cases follow the order of cbx_engine's items, from 0 (全等) to 11 (近义词（左）); 12 (详情)
            // and -1 both take the default branch.
            switch (cbx_engine.SelectedIndex)
            {
                // Unlike the other cases, this call gets only the search column index and no
                // result column.
                case 0: return ai.Intelligent_than(dgv_one, str_get_value, 0);
                case 1: return ai.Intelligent_two(dgv_one, str_get_value, 0, 1);
                case 2: return ai.Intelligent_left(dgv_one, str_get_value, 0, 1);
                case 3: return ai.Intelligent_right(dgv_one, str_get_value, 0, 1);
                case 4: return ai.Intelligent_full(dgv_one, str_get_value, 0, 1);
                case 5: return ai.Intelligent_nerve(dgv_one, str_get_value, 0, 1);
                case 6: return ai.Intelligent_cycle_nerve(dgv_one, str_get_value, 0, 1);
                case 7: return ai.Intelligent_left_cycle_nerve(dgv_one, str_get_value, 0, 1);
                case 8: return ai.Intelligent_left_cycle_amount(dgv_one, str_get_value, 0, 1);
                case 9: return ai.Intelligent_left_cycle_random(dgv_one, str_get_value, 0, 1);
                case 10: return ai.Intelligent_ai(dgv_one, str_get_value, 0, 1);
                case 11: return ai.Intelligent_left_ai(dgv_one, str_get_value, 0, 1);
                default: return ai.Intelligent_supplement(dgv_one, str_get_value, 0, 1);
            }
        }
        #endregion

        #region 入库
        private void btn_to_server_Click(object sender, EventArgs e)
        {
            // If the connection string named Execl is absent, the indexer gives null and reading
            // ConnectionString throws here, before ToServer's try block.
            ToServer(ConfigurationManager.AppSettings["TableName"], ConfigurationManager.ConnectionStrings["Execl"].ConnectionString);
        }

        /// <summary>
        /// 把dgv_two中非空的行入库
        /// </summary>
        /// <param name="tablename">表名</param>
        /// <param name="conStr">连接字符串</param>
        public void ToServer(string tablename, string conStr)
        {
            try
            {
                // headers goes to GetDgvToTable and is later joined with '，' into the success
                // message; its length is the column count plus one.
                string[] headers = new string[dgv_two.Columns.Count + 1];
                DataTable table = ai.GetDgvToTable(dgv_two, headers);
                // removeEmpty runs before the insert, so the row count in the success message is
                // taken after it.
                ai.removeEmpty(table);
                // A false return is reported as a partial failure; an exception from any step
                // above is shown in lbx_info and its message alone is appended to ErrorLog.txt.
                if (new import_excel().ToServer(table, tablename, conStr))
                    Intelligent.prompt_info(table.Rows.Count + "行已入库到" + tablename + "：" + string.Join("，", headers), "1", lbx_info);
                else
                    Intelligent.prompt_info("入库到" + tablename + "失败，有行未入库", "1", lbx_info);
            }
            catch (Exception ex)
            {
                Intelligent.prompt_info("入库失败：" + ex.Message, "1", lbx_info);
                ErrorLog.WriteError(ex.Message);
            }
        }
        #endregion
    }
}
