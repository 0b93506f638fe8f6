/*
 * Aliases frmDSO as DsoForm program-wide and runs a new instance as the application's main window.
 */
global using DsoForm = MSO1800.frmDSO;
using System;
using System.Windows.Forms;

namespace MSO1800
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DsoForm());
        }
    }
}
