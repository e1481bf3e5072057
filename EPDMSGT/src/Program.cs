/*
 * Starts the application, letting the updater check run before any form is shown and opening
 * FormLoad only when no update was launched.
 */
using System;
using System.Windows.Forms;

namespace EPDMSGT
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //先检查程序是否需要更新
            if (UpGrader.UpdateApplaction())
            {
                // True means an external updater process was started, so this instance exits
                // without showing a form.
                return;
            }
            Application.Run(new FormLoad());
        }
    }
}
