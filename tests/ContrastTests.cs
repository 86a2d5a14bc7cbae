/*
 * These tests drive the contrast form from start to finish. They build .xlsx files with Make, feed
 * them through ImportOne and ImportTwo, and read the outcome back from the form's named grids,
 * combo box and list box. The import tests check which sheet rows and cells reach dgv_one and
 * dgv_two. The ToDataTable test checks header-to-column mapping directly on import_excel. The
 * AiContrast test runs every engine in cbx_engine and checks both the filled result column and the
 * log lines in lbx_info.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Execl.Tests.Sheets;

namespace Execl.Tests
{
    /// <summary>
    /// 主窗体的导入与智能对照
    /// </summary>
    public class ContrastTests
    {
        [Fact]
        public void ImportOne_ReadsNameAndResultUntilFirstEmptyName()
        {
            using (Form_ai_contrast form = new Form_ai_contrast())
            {
                form.Show();
                // The Row(null, "多余") row has an empty name, so reading stops there and the 香蕉 row
                // after it never appears. 白菜 has a null result but still comes through.
                form.ImportOne(Make(Row("名称", "结果"), Row("苹果", "水果"), Row("白菜", null), Row(null, "多余"), Row("香蕉", "水果")));
                DataGridView dgv_one = Find<DataGridView>(form, "dgv_one");
                // Name and result are joined with "|", so a blank result shows as "白菜|".
                Assert.Equal(new[] { "苹果|水果", "白菜|" },
                    dgv_one.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "|" + r.Cells[1].Value));
            }
        }

        [Fact]
        public void ImportOne_WithoutDrive_LogsAndLoadsNothing()
        {
            using (Form_ai_contrast form = new Form_ai_contrast())
            {
                // A bare file name has no drive, so ImportOne writes a message starting with 盘符不存在
                // as the first lbx_info item and leaves dgv_one without a data source.
                form.ImportOne("library.xlsx");
                Assert.Null(Find<DataGridView>(form, "dgv_one").DataSource);
                Assert.StartsWith("盘符不存在", (string)Find<ListBox>(form, "lbx_info").Items[0]);
            }
        }

        [Fact]
        public void ImportTwo_ReadsMissingResultCellsAsBlank()
        {
            // Row("苹果") has no result cell at all; the expected "苹果|" shows the absent cell is
            // read as blank rather than the row being dropped.
            using (Form_ai_contrast form = Loaded(new[] { Row("名称", "结果"), Row("苹果"), Row("白菜", "旧") }))
            {
                DataGridView dgv_two = Find<DataGridView>(form, "dgv_two");
                Assert.Equal(new[] { "苹果|", "白菜|旧" },
                    dgv_two.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value + "|" + r.Cells["result"].Value));
            }
        }

        [Fact]
        public void ToDataTable_PutsEachValueUnderItsOwnHeader()
        {
            // 表头有未对照的列与空单元格，第2行不存在，结果由公式得出
            import_excel excel = new import_excel(Make(Row("名称", "备注", null, "结果"), null, Row("苹果", "红", "绿", "=\"水\"&\"果\"")));
            // Parameters maps a table column name to the header text it is read from. 备注 and the
            // unnamed third column have no mapping, so 红 and 绿 must not land in name or result.
            excel.Parameters.Add("name", "名称");
            excel.Parameters.Add("result", "结果");
            // Both ToDataTable overloads must give the same table: the missing second sheet row
            // becomes table row 0 with a blank name, and 苹果 becomes row 1.
            foreach (DataTable table in new[] { excel.ToDataTable(0, 0, 4), excel.ToDataTable(0, 2, 0, 4) })
            {
                Assert.Equal("", table.Rows[0]["name"]);
                Assert.Equal("苹果", table.Rows[1]["name"]);
                // The result cell holds the formula "水"&"果". Make evaluates it before saving, so
                // the stored value 水果 must be read, not the formula text.
                Assert.Equal("水果", table.Rows[1]["result"]);
            }
        }

        [Fact]
        public void AiContrast_FillsResultWithEachEngine()
        {
            using (Form_ai_contrast form = Loaded(new[] { Row("名称", "结果"), Row("香蕉"), Row("葡萄", "旧") }))
            {
                ComboBox cbx_engine = Find<ComboBox>(form, "cbx_engine");
                DataGridView dgv_two = Find<DataGridView>(form, "dgv_two");
                ListBox lbx_info = Find<ListBox>(form, "lbx_info");
                // 对照库显示新行占位时，其空单元格不算匹配
                Find<DataGridView>(form, "dgv_one").AllowUserToAddRows = true;
                Assert.Equal(13, cbx_engine.Items.Count);
                // Each run must overwrite the previous engine's results, since both rows are
                // checked again on every pass.
                for (int engine = 0; engine < cbx_engine.Items.Count; engine++)
                {
                    cbx_engine.SelectedIndex = engine;
                    form.AiContrast();
                    // 全等只在搜索列中找，答出的就是名称本身
                    Assert.Equal(engine == 0 ? "香蕉" : "水果", dgv_two.Rows[0].Cells["result"].Value);
                    // 葡萄 is not in the library, so its old value 旧 is replaced by "".
                    Assert.Equal("", dgv_two.Rows[1].Cells["result"].Value);
                    string[] lines = lbx_info.Items.Cast<string>().ToArray();
                    Assert.Equal(3, lines.Length);
                    Assert.Equal("引擎：" + cbx_engine.Items[engine], lines[1]);
                    Assert.StartsWith("识别1/2行，用时", lines[2]);
                }
            }
        }
    }
}
