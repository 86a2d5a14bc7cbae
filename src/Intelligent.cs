/*
 * Groups standalone helpers for a WinForms tool: working-set trimming, an open-form check, a
 * day/hour/minute/second gap text, ListBox status lines, grid-to-DataTable copies, killing
 * processes by name and a drive check. At its core is a set of row lookups. Each takes a
 * DataGridView, a search text and the index of the column searched, and most also take the index
 * of the column whose text is returned. The simple lookups test equality, prefix, suffix or
 * containment row by row. The narrowing ones shrink a list of matching texts with each input
 * character or comma-separated word until one remains. No method keeps state between calls, and
 * the lookups return null when nothing is found or the search text is empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Diagnostics;
/// <summary>
/// 智能问题选择引擎【多种选择引擎】
/// </summary>
namespace Execl
{
    /// <summary>
    /// Stateless helper whose lookups scan a DataGridView column row by row and return the value
    /// from the first row that matches; a searched cell that is null, such as the new-row
    /// placeholder's, reads as empty.
    /// </summary>
    class Intelligent
    {
        #region 清理内存
        /// <summary>
        /// Declares the Win32 call that sets a process's working-set limits. ClearMemory calls it
        /// with -1 for both sizes and does not read the int it returns.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);
        /// <summary>
        /// 清理内存
        /// </summary>
        public static void ClearMemory()
        {
            // Collection and finalizers run first, so the objects they free are gone before the
            // working set is trimmed in the step below.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The trim call is made only when the platform reports the Windows NT family; on any
            // other platform value only the collection runs.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Passing -1 for both the minimum and the maximum is the Win32 request to remove
                // as many pages as possible from the working set. The pages are brought back as
                // the process touches them again.
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }
        #endregion

        #region 验证某form是否打开
        /// <summary>
        /// 验证某form是否打开
        /// </summary>
        /// <param name="asFormName">窗体名称</param>
        /// <returns></returns>
        public bool CheckFormisOpen(string asFormName)
        {
            // Compares against Form.Name, the control name set in code or the designer, not the
            // caption in Text. The comparison is exact and case-sensitive. Application.OpenForms
            // lists forms that have been opened, so a form that has been created but not yet shown
            // is not found.
            bool lbo_open = false;
            foreach (Form lf in Application.OpenForms)
            {
                if (lf.Name == asFormName)
                {
                    lbo_open = true;
                    // Stops at the first form with that name; several open forms sharing the name
                    // still give just true.
                    break;
                }
            }
            return lbo_open;
        }
        #endregion

        #region 时间计算
        /// <summary>
        /// 时间计算
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        public string DateDiff(DateTime DateTime1, DateTime DateTime2)
        {
            // Duration makes the span absolute, so the order of the two arguments does not matter.
            // For example, a gap of 90061 seconds gives Days 1, Hours 1, Minutes 1 and Seconds 1,
            // read as 1天1小时1分钟1秒.
            TimeSpan ts = DateTime1.Subtract(DateTime2).Duration();
            // Days counts whole days with no cap, so a 40-day gap reads 40天. Milliseconds are
            // dropped, and zero parts still appear, as in 0天0小时5分钟0秒.
            return ts.Days.ToString() + "天" + ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分钟" + ts.Seconds.ToString() + "秒";
        }

        #endregion
        #region 智能识别问题，符合程序格式化文件【ai_xxx为ai相似发现程序】

        /// <summary>
        /// 智能识别全等字段 根据不同配置DataGridView 配合SqlHelper处理不同问题
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <returns></returns>
        public string Intelligent_than(DataGridView dgv_one, string str_get_value, int ii_column)
        {
            // Returns the grid text equal to the search value, which is the search value itself,
            // or null. In effect it is a yes-or-no test that the value occurs in column ii_column.
            // Null or empty input returns null without scanning.
            string str_out_data = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                for (int i = 0; i < dgv_one.Rows.Count; i++)
                {
                    // Rows.Count includes the new-row placeholder when AllowUserToAddRows is on;
                    // its null cell Value reads as empty and matches nothing.
                    string li_value = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                    // String == is an ordinal, case-sensitive comparison with no trimming, so "
                    // abc" or "ABC" does not match "abc".
                    if (li_value == str_get_value)
                    {
                        str_out_data = li_value;
                        break;
                    }
                }
            }
            // Null here means either that no row matched or that the input was null or empty;
            // callers cannot tell the two apart.
            return str_out_data;
        }

        /// <summary>
        /// 根据某条件智能识别数据所在记录条【需兼容数值与字符混搭查询】
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_two(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Finds the first row whose ii_column text equals the search value (ordinal,
            // case-sensitive) and returns that row's ii_get_column cell as text. Numbers in the
            // searched cell are compared through their text, so an int 5 matches "5" but not
            // "5.0". Null or empty input, or no match, gives null.
            string str_out_data = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                for (int i = 0; i < dgv_one.Rows.Count; i++)
                {
                    string li_value = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                    if (li_value == str_get_value)
                    {
                        // The result cell is read with ToString, so it must hold a value. The
                        // searched cell, by contrast, goes through Convert.ToString. A result cell
                        // holding "" returns "" rather than null.
                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                        break;
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能前成词 根据不同配置DataGridView 配合SqlHelper处理不同问题
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <returns></returns>
        public string Intelligent_left(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Accepts the first row, in grid order, whose ii_column text starts with the search
            // value. With rows "applesauce" then "apple", searching "app" returns the applesauce
            // row's result, even though "apple" is the closer text.
            string str_out_data = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                //避免混搭归纳数据库繁重
                for (int i = 0; i < dgv_one.Rows.Count; i++)
                {
                    string li_value = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                    // StartsWith(string) compares with the current culture and is case-sensitive.
                    // A null cell reads as "", which starts with no non-empty value, so such rows
                    // are passed over.
                    if (li_value.StartsWith(str_get_value))
                    {
                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                        break;
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能后成词 根据不同配置DataGridView 配合SqlHelper处理不同问题
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <returns></returns>
        public string Intelligent_right(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Accepts the first row, in grid order, whose ii_column text ends with the search
            // value; for example, "ing" matches "string" and "ring" alike, and whichever comes
            // first wins.
            string str_out_data = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                for (int i = 0; i < dgv_one.Rows.Count; i++)
                {
                    string li_value = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                    if (li_value.EndsWith(str_get_value))
                    {
                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                        break;
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能全成词 根据不同配置DataGridView 配合SqlHelper处理不同问题
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_full(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Accepts the first row whose ii_column text contains the search value anywhere, so it
            // also catches everything a prefix or suffix test would. The earliest such row wins
            // even when a later row equals the value exactly.
            string str_out_data = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                for (int i = 0; i < dgv_one.Rows.Count; i++)
                {
                    string li_value = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                    if (li_value.IndexOf(str_get_value) >= 0)
                    {
                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                        break;
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能神经判定词 根据不同配置DataGridView 配合SqlHelper处理不同问题
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_nerve(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Grows a prefix of the trimmed search value one character at a time and stops at the
            // first prefix found in exactly one row's ii_column text, returning that row's
            // ii_get_column text. Example: rows "apple", "apricot", "banana" and input "apr". "a"
            // is in 3 rows, "ap" in 2 and "apr" in 1, so apricot's row is returned. If the full
            // value is still in 2 or more rows, or in none, the result is null.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            // The length and every prefix come from the trimmed value, so surrounding spaces are
            // ignored. An all-space input gives length 0, and the loop does not run.
            int lg_length = string.IsNullOrEmpty(str_get_value) ? 0 : str_get_value.Trim().Length;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                for (int ii = 1; ii <= lg_length; ii++)
                {
                    counter = 0;
                    // A prefix found in no row means every longer prefix is found in none either.
                    // So once counter drops to 0, the remaining passes also count 0 and the method
                    // ends with null.
                    ls_key = str_get_value.Trim().Substring(0, ii);
                    for (int i = 0; i < dgv_one.Rows.Count; i++)
                    {
                        ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                        if (ls_text.IndexOf(ls_key) >= 0)
                        {
                            counter++;
                        }
                    }
                    // Exactly one hit ends the search; 2 or more hits move on to a
                    // one-character-longer prefix.
                    if (counter < 2 && counter != 0)
                    {
                        // The counting pass keeps no row index, so the unique row is found by a
                        // second scan with the same containment test.
                        for (int i = 0; i < dgv_one.Rows.Count; i++)
                        {
                            ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                            if (ls_text.IndexOf(ls_key) >= 0)
                            {
                                str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能神经循环名词索引【前置后置】百分之百匹配度修正判定scolopendra即蜈蚣船算法
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_cycle_nerve(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Narrows a candidate list one input character at a time. The first character collects
            // every row text containing it, and each later character keeps only the candidates
            // that also contain it. Once one candidate is left, the first row whose ii_column text
            // contains it supplies the ii_get_column result. Example: rows "cat", "cart", "dog"
            // and input "cr". 'c' keeps cat and cart, and 'r' keeps only cart, so cart's row is
            // returned. The result is null if the input runs out with 2 or more candidates left.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            // Both lists hold candidate texts joined with a leading comma, as in ",cat,cart"; the
            // leading comma is stripped before the list is split.
            string ls_narrowed_list = null;
            string ls_list = null;
            // Holds the last candidate that passed a test; when exactly one passed, this is that
            // one, and it drives the final row lookup.
            string ls_match = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                foreach (char c in str_get_value)
                {
                    ls_key = c.ToString();
                    // ls_list stays null until some character matches at least one row. Each
                    // character that matches nothing is therefore tried again as the first step.
                    if (ls_list != null)
                    {
                        counter = 0;
                        // Dropping the leading comma keeps Split from yielding an empty first
                        // item. ls_match serves as scratch here before the loop below sets it to a
                        // candidate.
                        ls_match = ls_list.Substring(1, ls_list.Length - 1);

                        ls_narrowed_list = null;
                        string[] ls_list_items = ls_match.Split(',');
                        foreach (string ls_item in ls_list_items)
                        {
                            ls_text = ls_item;
                            if (ls_text.IndexOf(ls_key) >= 0) //搜索判定时按照固定搜索是可以的，而且判断充分
                            {
                                ls_match = ls_text;  //这里很重要这里赋值影响读取

                                ls_narrowed_list = ls_narrowed_list + "," + ls_match;

                                counter++;
                            }
                        }
                        // Exactly one survivor ends the method. With 2 or more, the narrowed list
                        // replaces the old one and the next character narrows again.
                        if (counter < 2 && counter != 0)
                        {
                            ls_list = null;
                            // The survivor's row is found by scanning, in grid order, for the
                            // first ii_column text that contains it.
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_match) >= 0)
                                {
                                    str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            // When no candidate holds the character, ls_narrowed_list is null and the
                            // previous list is kept, so that character is skipped rather than
                            // emptying the search.
                            if (ls_narrowed_list != null)
                                ls_list = ls_narrowed_list;
                        }
                    }
                    else
                    {
                        // First matching step: every row whose text contains this character joins
                        // ls_list. counter is 0 here, because this branch runs only while no row
                        // has matched yet.
                        if (ls_key != "")
                        {
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_key) >= 0)
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_list = ls_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            // A character found in a single row returns at once. For example, a
                            // "q" that occurs in only one row ends the search on the first
                            // character.
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能神经循环左域名词索引【前置后置】百分之百匹配度修正判定ephemeroptera即蜉蝣算法
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_left_cycle_nerve(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Narrows like Intelligent_cycle_nerve, except that the first character must begin the
            // row text; later characters may sit anywhere in a candidate. Example: rows "cat",
            // "coat", "scar". 'c' keeps cat and coat and drops scar. With input "ca", 'a' keeps
            // both, so the result is null. With "co", 'o' leaves coat alone, and coat's row is
            // returned.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            string ls_narrowed_list = null;
            string ls_list = null;
            string ls_match = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                foreach (char c in str_get_value)
                {
                    ls_key = c.ToString();
                    if (ls_list != null)
                    {
                        counter = 0;
                        ls_match = ls_list.Substring(1, ls_list.Length - 1);

                        ls_narrowed_list = null;
                        string[] ls_list_items = ls_match.Split(',');
                        foreach (string ls_item in ls_list_items)
                        {
                            ls_text = ls_item;
                            if (ls_text.IndexOf(ls_key) >= 0) //搜索判定时按照固定搜索是可以的，而且判断充分
                            {
                                ls_match = ls_text;  //这里很重要这里赋值影响读取

                                ls_narrowed_list = ls_narrowed_list + "," + ls_match;

                                counter++;
                            }
                        }
                        if (counter < 2 && counter != 0)
                        {
                            ls_list = null;
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_match) >= 0)
                                {
                                    str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            if (ls_narrowed_list != null)
                                ls_list = ls_narrowed_list;
                        }
                    }
                    else
                    {
                        if (ls_key != "")
                        {
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                // StartsWith uses the current culture and is case-sensitive, so
                                // "Cat" is not taken for a first character "c".
                                if (ls_text.StartsWith(ls_key))  //包含左近似判定
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_list = ls_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    // Candidates were picked by prefix, but the row is found by
                                    // containment: the first row in grid order whose text contains
                                    // the survivor supplies the result.
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能神经循环左域名词索引【前置后置】百分之百匹配度修正判定ephemeroptera即蜉蝣算法
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_left_cycle_amount(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Follows Intelligent_left_cycle_nerve, but in each narrowing step a candidate
            // survives only if it is shorter than the raw input. Example: rows "abc", "abx",
            // "abcde" in that order and input "abcd" (length 4). 'a' keeps all three. 'b' keeps
            // abc and abx, while abcde drops out with 5 characters. 'c' keeps only abc, so abc's
            // row is returned. The first step has no length test, so a lone row starting with the
            // first character is returned whatever its length.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            string ls_narrowed_list = null;
            string ls_list = null;
            string ls_match = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                foreach (char c in str_get_value)
                {
                    ls_key = c.ToString();
                    if (ls_list != null)
                    {
                        counter = 0;
                        ls_match = ls_list.Substring(1, ls_list.Length - 1);

                        ls_narrowed_list = null;
                        string[] ls_list_items = ls_match.Split(',');
                        foreach (string ls_item in ls_list_items)
                        {
                            ls_text = ls_item;
                            // str_get_value.Length is the untrimmed input length, so leading or
                            // trailing spaces raise the limit by one each.
                            if (ls_text.IndexOf(ls_key) >= 0 && ls_text.Length < str_get_value.Length) //搜索判定时按照固定搜索是可以的，而且判断充分
                            {
                                ls_match = ls_text;  //这里很重要这里赋值影响读取

                                ls_narrowed_list = ls_narrowed_list + "," + ls_match;

                                counter++;
                            }
                        }
                        if (counter < 2 && counter != 0)
                        {
                            ls_list = null;
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_match) >= 0)
                                {
                                    str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            if (ls_narrowed_list != null)
                                ls_list = ls_narrowed_list;
                        }
                    }
                    else
                    {
                        if (ls_key != "")
                        {
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.StartsWith(ls_key))  //包含左近似判定
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_list = ls_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能神经循环左域名词索引【前置后置】百分之百匹配度修正判定ephemeroptera即蜉蝣算法【附加随机算法补正】
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_left_cycle_random(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Follows Intelligent_left_cycle_amount, but a narrowing step keeps at most one
            // answer. Once a second candidate survives, counter is pulled back to 1 and ls_match
            // is set to the first or second survivor at random. After the first step, any
            // character that leaves at least one candidate therefore ends the search; only a step
            // with no survivors moves on. Results can differ between calls with the same grid and
            // input.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            string ls_narrowed_list = null;
            string ls_list = null;
            string ls_match = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                foreach (char c in str_get_value)
                {
                    ls_key = c.ToString();
                    if (ls_list != null)
                    {
                        counter = 0;
                        ls_match = ls_list.Substring(1, ls_list.Length - 1);

                        ls_narrowed_list = null;
                        string[] ls_list_items = ls_match.Split(',');
                        foreach (string ls_item in ls_list_items)
                        {
                            ls_text = ls_item;
                            if (ls_text.IndexOf(ls_key) >= 0 && ls_text.Length < str_get_value.Length) //搜索判定时按照固定搜索是可以的，而且判断充分
                            {
                                ls_match = ls_text;  //这里很重要这里赋值影响读取

                                ls_narrowed_list = ls_narrowed_list + "," + ls_match;

                                counter++;
                                // Runs each time a survivor after the first is added, since
                                // counter reaches 2 then. The pick is made between items 1 and 2
                                // of the split list, the first two survivors, because item 0 is
                                // the empty text before the leading comma. With survivors a, b and
                                // c, the answer is a or b, never c.
                                if (counter == 2)
                                {
                                    counter = 1;
                                    Random currentrandom = new Random();
                                    // Next(1, 10) excludes its upper bound. The 4 even values 2,
                                    // 4, 6 and 8 pick the first survivor (chance 4/9), and the 5
                                    // odd values pick the second (chance 5/9).
                                    int li_pick = currentrandom.Next(1, 10);  //生成1到9的随机数 偶数和奇数择其一进化处理
                                    string[] ls_narrowed_items = ls_narrowed_list.Split(',');
                                    if (li_pick % 2 == 0)
                                        ls_match = ls_narrowed_items[1];
                                    else
                                        ls_match = ls_narrowed_items[2];
                                }
                            }
                        }
                        if (counter < 2 && counter != 0)
                        {
                            ls_list = null;
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_match) >= 0)
                                {
                                    str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                    break;
                                }
                            }
                            break;
                        }
                        else
                        {
                            if (ls_narrowed_list != null)
                                ls_list = ls_narrowed_list;
                        }
                    }
                    else
                    {
                        if (ls_key != "")
                        {
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.StartsWith(ls_key))  //包含左近似判定
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_list = ls_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能近义名词索引【前置后置】百分之百匹配度修正判定semblance即近义词算法
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_ai(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Narrows like Intelligent_cycle_nerve, but each step is a comma-separated word of the
            // input rather than a single character. Words are trimmed, and empty words are
            // skipped. Example: rows "red apple", "green apple", "red pear" and input "apple,
            // red". "apple" is in two rows, then "red" keeps only "red apple", whose row is
            // returned. A first word found in exactly one row returns at once.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            string ls_narrowed_list = null;
            string ls_list = null;
            string ls_match = null;
            // The split runs before the emptiness check, so the input must not be null. An empty
            // string skips the loop below and returns null.
            string[] ls_words = str_get_value.Split(new char[] { ',' });
            if (!string.IsNullOrEmpty(str_get_value))
            {
                foreach (string ls_word in ls_words) //不需要c了，直接用这个复写所有c
                {
                    ls_key = ls_word.Trim();
                    if (ls_list != null)
                    {
                        // Blank words, such as those from ",," or a trailing comma, leave counter
                        // and the list untouched. A later word that matches no candidate is also
                        // passed over, keeping the list.
                        if (ls_key != "")
                        {
                            counter = 0;
                            ls_match = ls_list.Substring(1, ls_list.Length - 1);

                            ls_narrowed_list = null;

                            string[] ls_list_items = ls_match.Split(new char[] { ',' });
                            foreach (string ls_item in ls_list_items)
                            {
                                ls_text = ls_item;
                                if (ls_text.IndexOf(ls_key) >= 0) //搜索判定时按照固定搜索是可以的，而且判断充分
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_narrowed_list = ls_narrowed_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0) //具有一定风险无法【或无必要，已为下成句近似词汇拟合，读取似下逻辑！人工兼任优先】
                                    //只能确保首词【？？似是而非其实已经准确，施工付予了可读性，递归弥补已经为上游规避完备】但不同唯独似后文无关字词
                                    //已经下游修正【将取语后句中词汇不作删减即可】
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                            else
                            {
                                if (ls_narrowed_list != null)
                                    ls_list = ls_narrowed_list;
                            }
                        }
                    }
                    else
                    {
                        if (ls_key != "")
                        {
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_key) >= 0)
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_list = ls_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能近义名词索引【前置后置】百分之百匹配度修正判定semblance即近义词算法
        /// 函数近似入参重载;无近似拟合的近似函数
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_left_ai(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Like Intelligent_ai, except that later words must begin a candidate text rather than
            // appear anywhere in it; the first word is still matched anywhere. Example: rows "red
            // apple", "green apple" and input "apple, gr". "apple" is in both, and only "green
            // apple" starts with "gr", so its row is returned.
            int counter = 0;
            string str_out_data = null;
            string ls_key = null;
            string ls_text = null;
            string ls_narrowed_list = null;
            string ls_list = null;
            string ls_match = null;
            string[] ls_words = str_get_value.Split(new char[] { ',' });
            if (!string.IsNullOrEmpty(str_get_value))
            {
                foreach (string ls_word in ls_words) //不需要c了，直接用这个复写所有c
                {
                    ls_key = ls_word.Trim();
                    if (ls_list != null)
                    {
                        if (ls_key != "")
                        {
                            counter = 0;
                            ls_match = ls_list.Substring(1, ls_list.Length - 1);

                            ls_narrowed_list = null;

                            string[] ls_list_items = ls_match.Split(new char[] { ',' });
                            foreach (string ls_item in ls_list_items)
                            {
                                ls_text = ls_item;
                                //被删除的部分要同左插入
                                if (ls_text.StartsWith(ls_key))
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_narrowed_list = ls_narrowed_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                            else
                            {
                                if (ls_narrowed_list != null)
                                    ls_list = ls_narrowed_list;
                            }
                        }
                    }
                    else
                    {
                        if (ls_key != "")
                        {
                            for (int i = 0; i < dgv_one.Rows.Count; i++)
                            {
                                ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                if (ls_text.IndexOf(ls_key) >= 0)
                                {
                                    ls_match = ls_text;  //这里很重要这里赋值影响读取

                                    ls_list = ls_list + "," + ls_match;

                                    counter++;
                                }
                            }
                            if (counter < 2 && counter != 0)
                            {
                                ls_list = null;
                                for (int i = 0; i < dgv_one.Rows.Count; i++)
                                {
                                    ls_text = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                                    if (ls_text.IndexOf(ls_match) >= 0)
                                    {
                                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 智能详情模糊显示
        /// </summary>
        /// <param name="dgv_one"></param>
        /// <param name="str_get_value"></param>
        /// <param name="ii_column"></param>
        /// <param name="ii_get_column"></param>
        /// <returns></returns>
        public string Intelligent_supplement(DataGridView dgv_one, string str_get_value, int ii_column, int ii_get_column)
        {
            // Matches exactly as Intelligent_two does. The first row whose ii_column text equals
            // the value (ordinal, case-sensitive) gives its ii_get_column text. Null or empty
            // input, or no match, gives null.
            string str_out_data = null;
            if (!string.IsNullOrEmpty(str_get_value))
            {
                for (int i = 0; i < dgv_one.Rows.Count; i++)
                {
                    string li_value = Convert.ToString(dgv_one.Rows[i].Cells[ii_column].Value);
                    if (li_value == str_get_value)
                    {
                        str_out_data = dgv_one.Rows[i].Cells[ii_get_column].Value.ToString();
                        break;
                    }
                }
            }
            return str_out_data;
        }

        /// <summary>
        /// 向ListBox插入说明与细节一项
        /// </summary>
        /// <param name="str_liboxtext"></param>
        /// <param name="str_listboxtype"></param>
        /// <param name="li_box"></param>
        public static void prompt_info(string str_liboxtext, string str_listboxtype, ListBox li_box)
        {
            // Modes are the strings "1" to "3"; any other value, null included, clears the box.
            // The ListBox is changed directly, so calls must come from the thread that owns the
            // control.
            if (str_listboxtype == "1")
            {
                li_box.Items.Add(str_liboxtext);
                // Selecting the new last item scrolls the box so the latest line stays in view.
                li_box.SelectedIndex = li_box.Items.Count - 1;
            }
            else if (str_listboxtype == "2")
            {
                // Removes the last line, such as a progress line added with mode "1".
                li_box.Items.RemoveAt(li_box.Items.Count - 1);
            }
            else if (str_listboxtype == "3")
            {
                // On an empty box this sets SelectedIndex to -1, which is allowed, and the guard
                // below skips the write, so mode "3" then does nothing. Otherwise it overwrites
                // the last line in place.
                li_box.SelectedIndex = li_box.Items.Count - 1;
                if (li_box.SelectedIndex > -1)
                    li_box.Items[li_box.SelectedIndex] = str_liboxtext;  //替代添加，添加需要clear所以该方法务必注意唯一性
            }
            else
            {
                // Clears every line whatever str_liboxtext holds; of the four modes, this one
                // always leaves the box empty.
                li_box.Items.Clear();
            }
        }

        #endregion
        #region dataGridview与dataTable互转换

        /// <summary>
        /// 把DataGridView的数据导入到dataTable。
        /// </summary>
        /// <param name="dgv">数据源</param>
        ///  <param name="array_record">数据表头</param>
        /// <returns>dataTable</returns>
        public DataTable GetDgvToTable(DataGridView dgv, string[] array_record)
        {
            // Copies every grid cell into a new table as text and, as a side effect, writes header
            // captions into array_record. Slot 0 gets the fixed label 序号, and slot n + 1 gets the
            // caption of grid column n. array_record needs at least Columns.Count + 1 slots, or
            // the loop throws IndexOutOfRangeException. Table columns are named by Column.Name, so
            // two grid columns with the same Name make Columns.Add throw.
            DataTable dt = new DataTable();
            array_record[0] = "序号";
            // 列强制转换
            for (int count = 0; count < dgv.Columns.Count; count++)
            {
                DataColumn dc = new DataColumn(dgv.Columns[count].Name.ToString());
                dt.Columns.Add(dc);
                
                // Captions are offset by one from their column index; a 3-column grid fills slots
                // 1 to 3 and leaves any slots after that as they were.
                array_record[count + 1] = dgv.Columns[count].HeaderText.ToString();//为了使用硬匹配而不使用循环赋值 
            }
            // 循环行
            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                // Rows.Count includes the new-row placeholder when the grid allows adding rows, so
                // the table can end with a row of empty strings; removeEmpty drops such rows.
                DataRow dr = dt.NewRow();
                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {
                    // Convert.ToString turns null or DBNull into "" and anything else into its
                    // current-culture text. Every column ends up holding strings, and numbers lose
                    // their type here.
                    dr[countsub] = Convert.ToString(dgv.Rows[count].Cells[countsub].Value);
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// 删除数据源中值为空的行
        /// </summary>
        /// <param name="dt"></param>
        public void removeEmpty(DataTable dt)
        {
            // Rows to drop are gathered first and removed after the scan. Removing inside the
            // index loop would shift later rows down and skip the row after each removal. A row
            // counts as empty when every cell's text is blank after Trim, and DBNull reads as "".
            // A table with no columns has every row counted as empty, so all rows are removed.
            List<DataRow> removelist = new List<DataRow>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool rowdataisnull = true;
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // The loop does not stop at the first non-blank cell; it can only turn the
                    // flag off, so the outcome is the same either way.
                    if (!string.IsNullOrEmpty(dt.Rows[i][j].ToString().Trim()))
                    {
                        rowdataisnull = false;
                    }
                }
                if (rowdataisnull)
                {
                    removelist.Add(dt.Rows[i]);
                }
            }
            for (int i = 0; i < removelist.Count; i++)
            {
                dt.Rows.Remove(removelist[i]);
            }
        }

        /// <summary>
        /// 当DataGridView为不定行搜集时请使用本方程执行
        /// 把DataGridView的数据导入到dataTable。
        /// </summary>
        /// <param name="dgv">数据源</param>
        /// <returns>dataTable</returns>
        public static DataTable GetDgvToTable_two(DataGridView dgv)
        {
            // Builds the same text table as GetDgvToTable but needs no caption array: the captions
            // are stored as the table's first data row. Row 0 is thus the header, grid row n
            // becomes table row n + 1, and code that counts or scans the rows must skip row 0.
            // Duplicate column Names make Columns.Add throw here too.
            DataTable dt = new DataTable();
            // 列强制转换
            for (int count = 0; count < dgv.Columns.Count; count++)
            {
                DataColumn dc = new DataColumn(dgv.Columns[count].Name.ToString());
                dt.Columns.Add(dc);
            }

            //第一行记录添加为列名dgv.Columns[count].HeaderText.ToString()
            DataRow dr_head = dt.NewRow();
            for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
            {
                dr_head[countsub] = dgv.Columns[countsub].HeaderText.ToString();
            }
            // The header row is added before any grid row so it stays at index 0; removeEmpty
            // would drop it only if every caption were blank.
            dt.Rows.Add(dr_head);

            // 循环行
            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                DataRow dr = dt.NewRow();
                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {
                    dr[countsub] = Convert.ToString(dgv.Rows[count].Cells[countsub].Value);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
        #endregion
        #region 结束进程
        public static void KillProcess(string strProcessesByName)
        {
            // Ends every running process whose name contains the given text, ignoring case.
            // "excel" also hits any other process whose name includes it, and an empty string
            // matches every process. ProcessName carries no ".exe" suffix, so text ending in
            // ".exe" matches nothing.
            Process[] myproc = Process.GetProcesses();
            foreach (Process item in myproc)
            {
                if (item.ProcessName.ToUpper().Contains(strProcessesByName.ToUpper()))
                {
                    try
                    {
                        // Kill can throw for a process that has already exited or that this user
                        // may not end. The message goes to ErrorLog.WriteError, and the loop goes
                        // on with the next process.
                        item.Kill();
                        // Because WaitForExit has no timeout, the calling thread blocks until the
                        // process is gone; called from the UI thread, this freezes the window
                        // meanwhile.
                        item.WaitForExit();//无限等待进程结束   
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.WriteError(ex.Message);
                    }
                }
            }
        }

        #endregion
        #region 功能模块

        #region 盘符
        /// <summary>
        /// 智能判断盘符是否存在【没有盘符的路径无法识别判断文件夹存在，它会出异常】
        /// </summary>
        /// <param name="drive_name"></param>
        /// <returns></returns>
        public static bool drive_exist(string drive_name)
        {
            // Looks for any logical drive's root name, such as "C:\", inside drive_name, which
            // must not be null. IsReady is not checked, so a listed drive with no media still
            // counts as existing.
            bool exists = false;

            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                // Found anywhere in the path, not only at its start, and in either case, so "C:\"
                // or "c:\" counts; drive names end with a backslash, so a bare "C:" never matches.
                if (drive_name.IndexOf(d.Name, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }
        #endregion

        #endregion
    }
}
