/*
 * Starts the update program with visual styles on and shows UpdateVersionForm, passing it the
 * first command-line argument, so at least one argument is required.
 */
using System;
using System.Windows.Forms;

namespace AccessControllerUpdateForm
{
    static class Program
    {
        /// <summary>
        /// 更新程序入口，参数：1.执行版本更新，2.执行模块更新
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateVersionForm(args[0]));
        }
    }
}
