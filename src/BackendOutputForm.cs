using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Shows the backend's console output while a send runs. OK leaves the send running in the
    /// background (DialogResult.OK), Abort cancels it (DialogResult.Abort). Output arrives on the
    /// send thread; a timer on the form's own thread moves it into the text box and closes the
    /// form once CanClose was called.
    /// </summary>
    internal class BackendOutputForm : Form
    {
        private TextBox _output = new TextBox();
        private Timer _timer = new Timer();
        private List<string> _pending = new List<string>();
        private bool _ended = false;

        public BackendOutputForm()
        {
            Text = "SMSBackend";
            Size = new Size(640, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;

            _output.Multiline = true;
            _output.ReadOnly = true;
            _output.ScrollBars = ScrollBars.Both;
            _output.WordWrap = false;
            _output.Font = new Font(FontFamily.GenericMonospace, 9f);
            _output.Dock = DockStyle.Fill;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            Button abort = new Button();
            abort.Text = "Abort";
            abort.DialogResult = DialogResult.Abort;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            buttons.Controls.Add(abort);
            buttons.Controls.Add(ok);

            Controls.Add(_output);
            Controls.Add(buttons);
            AcceptButton = ok;

            Backend.BackendConsoleOutput += Backend_BackendConsoleOutput;
            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Start();
        }

        private void Backend_BackendConsoleOutput(string s)
        {
            lock (_pending)
            {
                _pending.Add(s);
            }
        }

        /// <summary>
        /// The send has ended: the form shows the rest of the output and closes itself. Safe to
        /// call from any thread, also before the form is shown.
        /// </summary>
        public void CanClose()
        {
            lock (_pending)
            {
                _ended = true;
            }
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            bool ended;
            string[] lines;
            lock (_pending)
            {
                lines = _pending.ToArray();
                _pending.Clear();
                ended = _ended;
            }
            foreach (string line in lines)
                _output.AppendText(line + Environment.NewLine);
            if (ended && Visible)
            {
                _timer.Stop();
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Closing the window during a send is taken as OK: the send goes on in the background.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            lock (_pending)
            {
                if (!_ended && DialogResult == DialogResult.Cancel)
                    DialogResult = DialogResult.OK;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Backend.BackendConsoleOutput -= Backend_BackendConsoleOutput;
            _timer.Stop();
            base.OnFormClosed(e);
        }
    }
}
