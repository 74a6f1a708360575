/*
 * Entry point: it turns on visual styles, selects GDI text rendering, and runs F00_Main until that
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace BradeLio
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new F00_Main());
        }
    }
}
