using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Shows the persistent backend's arguments (password masked), process id, start time and
    /// output, as Backend sets them; the text follows them while the window is open.
    /// </summary>
    internal class ConnectionDetailsForm : Form
    {
        internal static string Argument, ID, Time, TextZobrazit;

        private static ConnectionDetailsForm _open;
        private TextBox detailsTextBox = new TextBox();
        private Timer refreshTimer = new Timer();

        private ConnectionDetailsForm()
        {
            Text = "Connection details";
            ClientSize = new Size(560, 300);
            ShowInTaskbar = false;
            detailsTextBox.Multiline = true;
            detailsTextBox.ReadOnly = true;
            detailsTextBox.ScrollBars = ScrollBars.Both;
            detailsTextBox.WordWrap = false;
            detailsTextBox.Dock = DockStyle.Fill;
            Controls.Add(detailsTextBox);
            refreshTimer.Interval = 500;
            refreshTimer.Tick += delegate { ShowDetailsText(); };
            FormClosed += delegate { refreshTimer.Dispose(); };
            ShowDetailsText();
            refreshTimer.Start();
        }

        private void ShowDetailsText()
        {
            string text = "Arguments: " + Argument + "\nProcess ID: " + ID + "\nStarted: " + Time + "\n\n" + TextZobrazit;
            text = text.Replace("\n", Environment.NewLine);
            if (detailsTextBox.Text != text)
            {
                detailsTextBox.Text = text;
                detailsTextBox.Select(text.Length, 0);
                detailsTextBox.ScrollToCaret();
            }
        }

        /// <summary>
        /// Opens the window, or brings the open one to the front.
        /// </summary>
        internal static void ShowDetails()
        {
            if (_open == null || _open.IsDisposed)
                _open = new ConnectionDetailsForm();
            _open.Show();
            _open.Activate();
        }
    }
}
