/*
 * Appends timestamped lines to a per-day file in a log folder under the program directory, and the
 * lock serialises writers within the process. The second overload prefixes the caller's type,
 * method, source file and line, taken from a stack frame.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace UploadOperationLogic
{
    /// <summary>
    /// 日志：写入程序目录下 log\yyyy-MM-dd.log
    /// </summary>
    public static class belralinLog
    {
        private static readonly object m_lock = new object();

        public static void WriteLog(string strMsg)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            lock (m_lock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                    DateTime.Now.ToString("HH:mm:ss") + " " + strMsg + Environment.NewLine);
            }
        }

        public static void WriteLog(string strMsg, StackFrame sf)
        {
            // The file name and line come back as null and 0 when the frame has no debug
            // information, and the message is still written.
            WriteLog(string.Format("{0}.{1} ({2}:{3})\r\n{4}", sf.GetMethod().DeclaringType, sf.GetMethod().Name, sf.GetFileName(), sf.GetFileLineNumber(), strMsg));
        }
    }
}
