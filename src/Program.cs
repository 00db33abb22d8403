/*
 * Installs the shared tool strip renderer before the main window exists, then runs that window's
 * message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ToolStripManager.Renderer = new ToolStripAwegRenderer();
            Application.Run(new MainForm());
        }
    }
}
