using System;
using System.Windows.Forms;

namespace MangaReaderAssistant
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop on this STA thread until the main form closes; SendKeys and
            // the clipboard-style APIs need STA.
            Application.Run(new MainForm());
        }
    }
}
