/*
 * Starts the WinForms application with visual styles and GDI+ text rendering off, running the
 * login form as the main window.
 */
using System;
using System.Windows.Forms;

namespace CardReaderManageForm
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点（更新程序以参数"121"启动本程序）
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LoginForm());
        }
    }
}
