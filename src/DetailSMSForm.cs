/*
 * Two ShowDetail overloads format an outbox or an inbox message and pass a header, the text, an
 * optional detail control and the allowed actions to Show, which builds a throwaway modal form.
 * Each action becomes a button that stores its DetailResult in a captured local and closes the
 * form; Close, Esc or the window's X leave None. The outbox form puts a recipients list below the
 * text; the inbox form has none, which also relabels Resend as Forward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Detail dialogs of an outbox SMS and of a received SMS; they return the action the user
    /// picked.
    /// </summary>
    internal static class DetailSMSForm
    {
        /// <summary>
        /// The text and every recipient with its delivery state; Resend, Delete or None.
        /// </summary>
        public static DetailResult ShowDetail(OutboxSMSMessage message)
        {
            ListView recipients = new ListView();
            recipients.View = View.Details;
            recipients.FullRowSelect = true;
            recipients.Dock = DockStyle.Fill;
            recipients.Columns.Add("Recipient", 200);
            recipients.Columns.Add("Number", 120);
            recipients.Columns.Add("State", 100);
            recipients.Columns.Add("Date", 130);
            foreach (Recipient r in message.Recipients)
            {
                ListViewItem item = new ListViewItem(OutboxSMSMessage.RecipientName(r));
                item.SubItems.Add(r.Number);
                // A recipient without delivery info is treated like an empty collection, so its
                // state and date columns stay blank.
                DeliveryInfoCollection infos = r.DeliveryInfo ?? new DeliveryInfoCollection();
                DeliveryState state = OutboxSMSMessage.StateOf(infos);
                DateTime date = OutboxSMSMessage.LastDate(infos);
                item.SubItems.Add(infos.Count == 0 ? "" : OutboxSMSMessage.StateText(state));
                // DateTime.MinValue from LastDate means no date and is shown as an empty column.
                item.SubItems.Add(date == DateTime.MinValue ? "" : date.ToString(Helper.ShownDateFormat));
                recipients.Items.Add(item);
            }
            string header = "Sent: " + message.SendedDateText;
            return Show("SMS", header, message.Text, recipients, DetailResult.Resend, DetailResult.Delete);
        }

        /// <summary>
        /// Sender, date and text of a received message; Reply, Resend (forward), Delete or None.
        /// </summary>
        public static DetailResult ShowDetail(InboxMessage message)
        {
            // Without a sender name only the number is shown; with one, e.g. name "Office" and
            // sender "123", the text is "Office (123)".
            string sender = String.IsNullOrEmpty(message.SenderName) ? message.Sender : message.SenderName + " (" + message.Sender + ")";
            string date = message.date;
            try
            {
                // If the raw date can't be converted, the FormatException is swallowed and the raw
                // text is shown as it came.
                date = Helper.ToTimeString(message.date);
            }
            catch (FormatException)
            {
            }
            string header = "From: " + sender + Environment.NewLine + "Date: " + date;
            return Show("SMS", header, message.Text, null, DetailResult.Reply, DetailResult.Resend, DetailResult.Delete);
        }

        private static DetailResult Show(string title, string header, string text, Control details, params DetailResult[] actions)
        {
            using (Form form = new Form())
            {
                DetailResult result = DetailResult.None;
                form.Text = title;
                // The window is taller when a detail list is shown under the text.
                form.Size = new Size(600, details == null ? 320 : 460);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;

                Label label = new Label();
                label.Text = header;
                label.AutoSize = true;
                label.Dock = DockStyle.Top;
                label.Padding = new Padding(4);

                TextBox textBox = new TextBox();
                textBox.Multiline = true;
                textBox.ReadOnly = true;
                textBox.ScrollBars = ScrollBars.Vertical;
                textBox.Text = text;
                // Without details the text fills the remaining space; with them it stays 120
                // pixels high at the top.
                textBox.Dock = details == null ? DockStyle.Fill : DockStyle.Top;
                textBox.Height = 120;

                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.Dock = DockStyle.Bottom;
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.AutoSize = true;
                Button close = new Button();
                close.Text = "Close";
                close.DialogResult = DialogResult.Cancel;
                buttons.Controls.Add(close);
                form.CancelButton = close;
                // Actions are added in reverse into a right-to-left flow, so they read left to
                // right in the order given, e.g. Reply, Forward, Delete, then Close.
                for (int i = actions.Length - 1; i >= 0; i--)
                {
                    // A fresh local in each pass, so every click handler captures its own action
                    // and not the shared loop variable.
                    DetailResult action = actions[i];
                    Button button = new Button();
                    button.Text = action == DetailResult.Resend && details == null ? "Forward" : action.ToString();
                    // Any DialogResult other than None closes the modal form; OK only ends it, and
                    // the choice itself is in result.
                    button.Click += delegate { result = action; form.DialogResult = DialogResult.OK; };
                    buttons.Controls.Add(button);
                }

                // Docked controls are laid out from the last added, so the fill control goes first.
                if (details != null)
                    form.Controls.Add(details);
                form.Controls.Add(textBox);
                form.Controls.Add(label);
                form.Controls.Add(buttons);
                // Focus starts on Close, so pressing Enter at once closes without an action.
                form.ActiveControl = close;
                form.ShowDialog();
                // result is read after ShowDialog returns and before the using block disposes the
                // form.
                return result;
            }
        }
    }
}
