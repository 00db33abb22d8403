using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the settings/connection work (issue 5).
    internal class ConnectionDetailsForm : Form
    {
        internal static string Argument, ID, Time, TextZobrazit;
    }
}
