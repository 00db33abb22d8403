using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    // SKELETON: compile-only; filled by the address book work (issue 4).
    internal class AddressBookForm : Form
    {
    }

    internal class DLMainForm : Form
    {
    }

    internal class AboutBox : Form
    {
    }
}
