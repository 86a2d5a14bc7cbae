/*
 * Appends a timestamped line to ErrorLog.txt in the application base directory, creating the file
 * if it is absent; ToServer's exception messages are written here.
 */
using System;
using System.IO;

namespace Execl
{
    /// <summary>
    /// 错误日志，写在程序目录下的ErrorLog.txt
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// 追加一行带日期的错误信息
        /// </summary>
        /// <param name="message">错误信息</param>
        public static void WriteError(string message)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
