/*
 * Builds a fixed-size modal About dialog in code: a bold title with the product name, the version
 * and AppVersion.Company, a read-only scrolling text box with the localized about text followed by
 * the backend version line, and an OK button. The backend version is requested once, while the
 * dialog is being constructed, before it is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Help - About: the program's name, version and company, the about text and the version of
    /// the SMSBackend program beside the client.
    /// </summary>
    internal class AboutBox : Form
    {
        public AboutBox()
        {
            Text = Application.ProductName;
            ClientSize = new Size(420, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Chained assignment: all three flags get false, so the dialog can't be minimized or
            // maximized and gets no taskbar button.
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            Label titleLabel = new Label();
            titleLabel.Font = new Font(Font, FontStyle.Bold);
            titleLabel.Text = Application.ProductName + " " + Application.ProductVersion + Environment.NewLine + AppVersion.Company;
            titleLabel.SetBounds(12, 12, 396, 36);

            TextBox aboutTextBox = new TextBox();
            aboutTextBox.Multiline = true;
            aboutTextBox.ReadOnly = true;
            aboutTextBox.TabStop = false;
            aboutTextBox.ScrollBars = ScrollBars.Vertical;
            // Line endings are first folded to a bare \n and then expanded to Environment.NewLine,
            // so text stored with either \r\n or \n shows its breaks in the multiline box; a null
            // resource becomes empty text.
            aboutTextBox.Text = (Messages.AboutApp ?? "").Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
                + Environment.NewLine + Environment.NewLine + "SMSBackend: " + BackendVersion();
            aboutTextBox.SetBounds(12, 52, 396, 160);

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(328, 222, 80, 26);

            Controls.AddRange(new Control[] { titleLabel, aboutTextBox, okButton });
            // The one button answers both Enter and Esc, and its DialogResult closes the dialog.
            AcceptButton = CancelButton = okButton;
        }

        /// <summary>
        /// The backend's own version line, or the not-found text when it can't be started.
        /// </summary>
        private static string BackendVersion()
        {
            try
            {
                // Trim removes surrounding whitespace, such as a trailing line break of the
                // returned text.
                return Backend.GetBackendVersion().Trim();
            }
            catch (Win32Exception)
            {
                // Only a Win32Exception is turned into the not-found text; any other exception
                // from the call reaches the constructor.
                return Messages.SMSBackendNotFound;
            }
        }
    }
}
