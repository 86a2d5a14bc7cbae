/*
 * Switches a DataGridView's non-public DoubleBuffered property on or off through reflection.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Execl
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// 双缓存，让DGV不再闪烁
        /// </summary>
        /// <param name="dgv">DataGridView对象</param>
        /// <param name="setting">是否打开双缓冲</param>
        public static void DoubleBuffered(DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            // DoubleBuffered is not public, so the lookup needs both the Instance and NonPublic
            // flags.
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
    }
}
