/*
 * Starts the WinForms app with visual styles and GDI text rendering, then runs FormMain's message
 * loop.
 */
using System;
using System.Windows.Forms;

namespace DriverRemover
{
    static class Program
    {
        // アプリケーションのエントリ ポイント
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
