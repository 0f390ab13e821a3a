/*
 * Starts the hidden status form only when the command line is exactly six arguments that together
 * spell "!state". Any other command line returns before any window or message loop is created.
 */
using System;
using System.Windows.Forms;

namespace roomState
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            //! state
            if (args == null || args.Length != 6 || args[0] != "!" || args[1] != "s"||args[2] != "t"||args[3] != "a"||args[4] != "t"||args[5] != "e")
            {
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Run blocks until the form closes.
            Application.Run(new mainForm());
        }
    }
}
