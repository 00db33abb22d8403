using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Tells why sending of a CSV file stopped, how far it got and which new file holds the rows
    /// not sent (MainForm.jmenoFilu). Backend.SendCSV fills the fields, MainForm's timer shows it.
    /// </summary>
    public class CSVError : Form
    {
        public bool anumber, random, report, voice;
        /// <summary>
        /// While false, closing only hides the window: MainForm.er is shown again on the next stop.
        /// </summary>
        public bool povolZavrit;
        public string filename, odeslanoZ, duvod;
        public int zbyvaji;
        private Label _info = new Label();

        public CSVError()
        {
            Text = "Sending of the CSV file stopped";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 170);
            _info.Dock = DockStyle.Fill;
            _info.Padding = new Padding(10);
            Button ok = new Button();
            ok.Text = "OK";
            ok.Dock = DockStyle.Bottom;
            ok.Click += delegate { Close(); };
            Controls.Add(_info);
            Controls.Add(ok);
            AcceptButton = CancelButton = ok;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                _info.Text = String.Format("Reason: {0}\n\nSent: {1}\nRows not sent: {2}\n\nThe rows not sent were written to:\n{3}", duvod, odeslanoZ, zbyvaji, MainForm.jmenoFilu);
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!povolZavrit && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
