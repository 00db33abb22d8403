using System;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
