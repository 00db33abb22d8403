/*
 * Shows one CSV outbox message in a modal window: a five-column list with one row per recipient,
 * and Close and Delete buttons at the bottom. ShowDetail is the only way in; it maps the Abort
 * result of the Delete button to DetailResult.Delete and every other way of closing to None.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Lists the rows of a sent CSV file with their delivery state; can delete the outbox entry.
    /// </summary>
    internal class DetailCSVForm : Form
    {
        /// <summary>
        /// Delete when the user chose to delete the message, else None.
        /// </summary>
        public static DetailResult ShowDetail(OutboxCSVMessage message)
        {
            using (DetailCSVForm form = new DetailCSVForm(message))
            {
                // Closing with the window's X or with Esc gives Cancel, which also maps to None.
                return form.ShowDialog() == DialogResult.Abort ? DetailResult.Delete : DetailResult.None;
            }
        }

        private DetailCSVForm(OutboxCSVMessage message)
        {
            Text = Path.GetFileName(message.FileName) + " - " + message.SendedDateText;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(720, 320);
            ShowInTaskbar = false;

            ListView list = new ListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.Dock = DockStyle.Fill;
            list.Columns.Add("Number", 110);
            list.Columns.Add("Text", 230);
            list.Columns.Add("Sent", 135);
            list.Columns.Add("State", 85);
            list.Columns.Add("Delivered", 135);
            foreach (RecipientCSV r in message.Recipients)
            {
                // Dates use Helper.ShownDateFormat; the delivered date is shown only for Delivered
                // rows and is left empty for every other state.
                list.Items.Add(new ListViewItem(new string[] { r.Number, r.Text, r.Date.ToString(Helper.ShownDateFormat), OutboxSMSMessage.StateText(r.State),
                    r.State == DeliveryState.Delivered ? r.DeliveredDate.ToString(Helper.ShownDateFormat) : "" }));
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // Right-to-left flow puts the first added button, Close, at the far right.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            Button close = new Button();
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            Button delete = new Button();
            delete.Text = "Delete";
            // Abort only marks the delete choice; any DialogResult on the button closes the form.
            delete.DialogResult = DialogResult.Abort;
            buttons.Controls.Add(close);
            buttons.Controls.Add(delete);
            Controls.Add(list);
            Controls.Add(buttons);
            CancelButton = close;
        }
    }
}
