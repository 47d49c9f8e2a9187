/*
 * Enables visual styles and GDI+ text rendering, then runs the shell window on an STA thread until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace Pvizo
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ShellForm());
        }
    }
}
