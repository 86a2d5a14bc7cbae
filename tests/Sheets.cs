/*
 * Shared helpers for the test classes: Make saves sheet rows to a new temp .xlsx and returns its
 * path; Row gathers one row's cells; Find fetches a named control at any depth; Loaded gives a
 * shown form with a fixed library and the given items imported. The assembly attribute makes all
 * tests in the assembly run one at a time.
 */
using System.IO;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Execl.Tests
{
    /// <summary>
    /// 测试用的Excel文件与窗体
    /// </summary>
    static class Sheets
    {
        /// <summary>
        /// 以NPOI写一个.xlsx；null为不存在的行或单元格，以=开头的为公式
        /// </summary>
        public static string Make(params string[][] rows)
        {
            XSSFWorkbook workbook = new XSSFWorkbook();
            XSSFSheet sheet = (XSSFSheet)workbook.CreateSheet("Sheet1");
            for (int r = 0; r < rows.Length; r++)
            {
                // A null row creates nothing at that index, whereas an empty array creates a row
                // with no cells.
                if (rows[r] == null)
                    continue;
                var row = sheet.CreateRow(r);
                // Null cells are skipped; text starting with "=" becomes a formula without the
                // "=", so "=\"水\"&\"果\"" is stored as "水"&"果".
                for (int c = 0; c < rows[r].Length; c++)
                    if (rows[r][c] != null && rows[r][c].StartsWith("="))
                        row.CreateCell(c).SetCellFormula(rows[r][c].Substring(1));
                    else if (rows[r][c] != null)
                        row.CreateCell(c).SetCellValue(rows[r][c]);
            }
            // Evaluating stores each formula's result in the file, so readers get 水果 without
            // computing formulas themselves.
            XSSFFormulaEvaluator.EvaluateAllFormulaCells(workbook);
            // A random file name gives every call its own file.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            using (FileStream file = File.Create(path))
                workbook.Write(file);
            return path;
        }

        public static string[] Row(params string[] cells)
        {
            return cells;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // The true argument searches nested controls too; the first match is returned, and no
            // match throws on [0].
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// 显示的主窗体，已导入对照库与待识别
        /// </summary>
        public static Form_ai_contrast Loaded(string[][] items)
        {
            Form_ai_contrast form = new Form_ai_contrast();
            form.Show();
            // The tests rely on this library: 香蕉 maps to 水果, and 葡萄 is absent.
            form.ImportOne(Make(Row("名称", "结果"), Row("苹果", "水果"), Row("白菜", "蔬菜"), Row("香蕉", "水果"), Row("猪肉", "肉类")));
            form.ImportTwo(Make(items));
            return form;
        }
    }
}
