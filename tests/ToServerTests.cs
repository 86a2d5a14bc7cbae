/*
 * These tests exercise ToServer against the SQL Server named by EXECL_SQL. They see what was
 * stored by reading ai_contrast.tsv in EXECL_SQL_DATA, one tab-separated name and result line per
 * stored row. The constructor fails each test when no connection string is set, and deletes the
 * file so each test sees only its own rows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Execl.Tests.Sheets;

namespace Execl.Tests
{
    /// <summary>
    /// 入库，对着测试命令启动的SQL Server替身（EXECL_SQL为连接字符串，EXECL_SQL_DATA为其数据目录）
    /// </summary>
    public class ToServerTests
    {
        static readonly string conStr = Environment.GetEnvironmentVariable("EXECL_SQL");
        /// <summary>
        /// With EXECL_SQL_DATA unset, ?? "" makes the path just the file name instead of passing
        /// null to Path.Combine.
        /// </summary>
        static readonly string saved = Path.Combine(Environment.GetEnvironmentVariable("EXECL_SQL_DATA") ?? "", "ai_contrast.tsv");

        public ToServerTests()
        {
            Assert.True(conStr != null, "run the tests with the README's test command, which starts the SQL Server stand-in");
            File.Delete(saved);
        }

        static string[] Saved()
        {
            // A missing file means nothing was stored.
            return File.Exists(saved) ? File.ReadAllLines(saved) : new string[0];
        }

        [Fact]
        public void ToServer_SavesContrastedItemsWithoutEmptyRows()
        {
            // Row() is an empty sheet row; the expected output skips it, so 2 rows are stored.
            // Engine 1 gives 香蕉 水果, and 葡萄 is stored with a blank result.
            using (Form_ai_contrast form = Loaded(new[] { Row("名称", "结果"), Row("香蕉"), Row(), Row("葡萄") }))
            {
                Find<ComboBox>(form, "cbx_engine").SelectedIndex = 1;
                form.AiContrast();
                form.ToServer("ai_contrast", conStr);
                Assert.Equal(new[] { "香蕉\t水果", "葡萄\t" }, Saved());
                Assert.Equal("2行已入库到ai_contrast：序号，名称，结果", Find<ListBox>(form, "lbx_info").Items.Cast<string>().Last());
            }
        }

        [Fact]
        public void ToServer_UnknownTable_LogsFailureAndSavesNothing()
        {
            using (Form_ai_contrast form = Loaded(new[] { Row("名称", "结果"), Row("香蕉", "水果") }))
            {
                // No AiContrast runs here, and nothing may reach ai_contrast when the target table
                // is unknown.
                form.ToServer("no_such_table", conStr);
                Assert.Empty(Saved());
                Assert.Equal("入库到no_such_table失败，有行未入库", Find<ListBox>(form, "lbx_info").Items.Cast<string>().Last());
            }
        }

        [Fact]
        public void ToServer_NoServerAndNoRows_LogsFailure()
        {
            using (Form_ai_contrast form = new Form_ai_contrast())
            {
                // Port 1 with a one-second timeout makes the connection fail quickly. The new form
                // also has no rows, and the failure is still logged.
                form.ToServer("ai_contrast", "Data Source=localhost,1;Connect Timeout=1;User ID=execl;Password=execl;Encrypt=false");
                Assert.Equal("入库到ai_contrast失败，有行未入库", Find<ListBox>(form, "lbx_info").Items.Cast<string>().Last());
            }
        }

        [Fact]
        public void ToServer_TooLongValue_SplitsAndLoadsEveryGoodRow()
        {
            DataTable table = new DataTable();
            table.Columns.Add("name");
            table.Columns.Add("result");
            // The 101-character name comes first; ToServer returns false, yet every later row must
            // still be stored in order.
            table.Rows.Add(new string('长', 101), "");
            table.Rows.Add("苹果", "水果");
            table.Rows.Add("白菜", "蔬菜");
            table.Rows.Add("猪肉", "肉类");
            Assert.False(new import_excel().ToServer(table, "ai_contrast", conStr));
            Assert.Equal(new[] { "苹果\t水果", "白菜\t蔬菜", "猪肉\t肉类" }, Saved());
        }
    }
}
