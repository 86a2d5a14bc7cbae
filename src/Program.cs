using System;
using System.Windows.Forms;
using System.Threading;

namespace Execl
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region 程序唯一性
            //自动建立/System.Windows.Forms.Application.ProductName标识
            bool createdNew;
            // A named mutex owned at creation; createdNew is false when another process already holds
            // that name, so the ProductName must stay unique.
            System.Threading.Mutex instance = new Mutex(true, Application.ProductName, out createdNew);
            if (createdNew)   //程序运行唯一性用的createdNew，而createdNew去掉判定假使用其他办法判定作为判定条件
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form_ai_contrast());
                //最后记得释放资源
                instance.ReleaseMutex();
            }
            else
            {
                MessageBox.Show(null, "提示：有一个和本程序相同的应用程序正在运行，" +
                "请不要同时运行多个本程序。\n\n此程序即将退出。", Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Application.Exit();
            }
            #endregion
        }
    }
}
