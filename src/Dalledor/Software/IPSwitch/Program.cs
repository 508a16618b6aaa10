using System;
using System.Windows.Forms;

namespace Dalledor.Software.IPSwitch
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。With -m, as the Run key starts it, the window stays hidden and only
        /// the tray icon shows.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MainForm form = new MainForm();
            if (args.Length > 0 && args[0] == "-m")
            {
                Application.Run(new HideOnStartupApplicationContext(form));
            }
            else
            {
                Application.Run(form);
            }
        }
    }
}
