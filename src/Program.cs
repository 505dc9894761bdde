using System;
using System.Windows.Forms;

namespace PlumGen
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These must run before any window is created, otherwise WinForms throws on
            // SetCompatibleTextRenderingDefault.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
            
        }
    }
}
