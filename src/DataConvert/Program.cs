/*
 * Entry point: enables visual styles and GDI-based text rendering by default, then runs formMain
 * as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace DataConvert
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new formMain());
        }
    }
}
