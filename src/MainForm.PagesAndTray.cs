/*
 * Runs the pages and tray menu of the main window. It handles the outbox list: selecting, opening
 * details, resending, deleting and exporting to CSV. It sends a CSV file through Backend, imports
 * and exports contacts, switches toolbar buttons per tab, handles the inbox list and reacts to
 * tray menu commands. Each outbox row finds its message in MessagesManager.OutboxMessages through
 * a ulong key kept in ListViewItem.Tag, and inbox rows are mapped to inboxMessages by
 * GetInboxMsgIndex. CSV sending runs in two steps: sendCSV_SendButton_Click disables the page and
 * calls Backend.SendCSVBegin, and SendCSVFinished later re-enables it. timer1_Tick polls shared
 * state on each tick: settings, the newSmsRecived queue, the inboxChanged flag and ShowstatusText.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Calmera.Aweg.Client;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Copies the checkbox into Settings.SendCSVVoice on every change. The send button still
		/// passes the checkbox state to the backend itself.
		/// </summary>
		private void sendCSV_VoiceCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Settings.SendCSVVoice = this.sendCSV_VoiceCheckBox.Checked;
		}

		private void outbox_checkAllMenuItem_Click(object sender, EventArgs e)
		{
			// BeginUpdate and EndUpdate hold back repainting, so selecting every row redraws the
			// list once and not once per item.
			this.outbox_ListView.BeginUpdate();
			foreach (ListViewItem listViewItem in this.outbox_ListView.Items)
			{
				listViewItem.Selected = true;
			}
			this.outbox_ListView.EndUpdate();
		}

		private void outbox_ListView_DoubleClick(object sender, EventArgs e)
		{
			// Acts only when exactly one row is selected. The row's Tag holds the ulong key into
			// OutboxMessages.
			if (this.outbox_ListView.SelectedItems.Count == 1)
			{
				IOutboxMessage outboxMessage = MessagesManager.OutboxMessages[(ulong)this.outbox_ListView.SelectedItems[0].Tag];
				if (outboxMessage is OutboxSMSMessage)
				{
					OutboxSMSMessage outboxSMSMessage = (OutboxSMSMessage)outboxMessage;
					// The dialog result picks the action. Resend resends and returns, Delete
					// removes the message, saves the outbox and refreshes the list, and any other
					// result leaves everything as it was.
					switch (DetailSMSForm.ShowDetail(outboxSMSMessage))
					{
					case DetailResult.Resend:
						this.ResendSMS(outboxSMSMessage);
						return;
					case DetailResult.Delete:
						MessagesManager.OutboxMessages.Remove(outboxMessage);
						MessagesManager.messagesOutboxSave();
						this.MessagesManager_OutboxMessagesChanged();
						break;
					default:
						return;
					}
				}
				else if (outboxMessage is OutboxCSVMessage)
				{
					OutboxCSVMessage outboxCSVMessage = (OutboxCSVMessage)outboxMessage;
					// Recipients are loaded or created before UpdateDelivery runs. If
					// UpdateDelivery reports a change, the list is refreshed before the dialog
					// opens, so the row matches the dialog.
					outboxCSVMessage.LoadOrCreateRecipients();
					if (outboxCSVMessage.UpdateDelivery())
					{
						this.MessagesManager_OutboxMessagesChanged();
					}
					if (DetailCSVForm.ShowDetail(outboxCSVMessage) == DetailResult.Delete)
					{
						MessagesManager.OutboxMessages.Remove(outboxMessage);
						MessagesManager.messagesOutboxSave();
						this.MessagesManager_OutboxMessagesChanged();
						return;
					}
				}
			}
		}

		private void outbox_ListView_Resize(object sender, EventArgs e)
		{
		}

		private void outbox_ListView_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
		{
		}

		private void outbox_ListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
		}

		private void outbox_resendMenuItem_Click(object sender, EventArgs e)
		{
			// Resend applies only to a single selected OutboxSMSMessage, and CSV messages are
			// ignored. This matches the context menu, which enables this item only in that case.
			if (this.outbox_ListView.SelectedItems.Count == 1)
			{
				IOutboxMessage outboxMessage = MessagesManager.OutboxMessages[(ulong)this.outbox_ListView.SelectedItems[0].Tag];
				if (outboxMessage is OutboxSMSMessage)
				{
					OutboxSMSMessage outboxSMSMessage = (OutboxSMSMessage)outboxMessage;
					this.ResendSMS(outboxSMSMessage);
				}
			}
		}

		private void outbox_invertMenuItem_Click(object sender, EventArgs e)
		{
			this.outbox_ListView.BeginUpdate();
			foreach (ListViewItem listViewItem in this.outbox_ListView.Items)
			{
				// Flips every row, so selected rows become unselected and the rest become
				// selected.
				listViewItem.Selected = !listViewItem.Selected;
			}
			this.outbox_ListView.EndUpdate();
		}

		private void outbox_deleteMenuItem_Click(object sender, EventArgs e)
		{
			// With nothing selected, no question is asked. The confirmation text is formatted with
			// the selected count.
			if (this.outbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			if (MessageBox.Show(string.Format(Messages.OutboxDeleteMessages, this.outbox_ListView.SelectedItems.Count), Messages.DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Each selected row's Tag key is looked up and its message is removed from
				// OutboxMessages. The list view itself is not edited here, and
				// MessagesOutboxSaveBegin is called once for the whole batch.
				foreach (ListViewItem listViewItem in this.outbox_ListView.SelectedItems)
				{
					IOutboxMessage outboxMessage = MessagesManager.OutboxMessages[(ulong)listViewItem.Tag];
					MessagesManager.OutboxMessages.Remove(outboxMessage);
				}
				MessagesManager.MessagesOutboxSaveBegin();
			}
		}

		private void outbox_deleteAllMenuItem_Click(object sender, EventArgs e)
		{
			// Works like deleting the selection, but over every row, and the confirmation is
			// formatted with the total row count.
			if (MessageBox.Show(string.Format(Messages.OutboxDeleteAllMessages, this.outbox_ListView.Items.Count), "Odstranit vše...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				foreach (ListViewItem listViewItem in this.outbox_ListView.Items)
				{
					IOutboxMessage outboxMessage = MessagesManager.OutboxMessages[(ulong)listViewItem.Tag];
					MessagesManager.OutboxMessages.Remove(outboxMessage);
				}
				MessagesManager.MessagesOutboxSaveBegin();
			}
		}

		private void sendCSV_SendButton_Click(object sender, EventArgs e)
		{
			// Sending stops before anything else if the connection address, password or user name
			// is null or empty.
			if (string.IsNullOrEmpty(Settings.ConnectionAddress) || string.IsNullOrEmpty(Settings.ConnectionPassword) || string.IsNullOrEmpty(Settings.ConnectionUserName))
			{
				MessageBox.Show(Messages.SendCSVEmptyConnection_Text, Messages.SendCSVEmptyConnection_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (this.sendCSV_FileNameTextBox.Text != "")
			{
				// The file must be detected as UTF-8 or Encoding.Default. Any other encoding shows
				// Messages.AllowedEncoding, captioned with the default encoding's web name, and
				// sending does not start.
				Encoding encoding = Helper.GetFileEncoding(this.sendCSV_FileNameTextBox.Text);
				if (encoding != System.Text.Encoding.UTF8 && encoding != Encoding.Default)
				{
					MessageBox.Show(Messages.AllowedEncoding, Encoding.Default.WebName);
					return;
				}
			}
			else
			{
				MessageBox.Show(Messages.IncorrectPath1, Messages.IncorrectPath2, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// With ShowSendDetails on, a BackendOutputForm is created and its FormClosed handler
			// attached before SendCSVBegin runs; the form is shown modally after that call.
			// Without it, the page is just disabled.
			if (Settings.ShowSendDetails)
			{
				this._backendOutputForm = new BackendOutputForm();
				this._backendOutputForm.FormClosed += this._backendOutputForm_FormClosed;
			}
			else
			{
				this.SetSendCSVPageEnabled(false);
			}
			// Passes the file path and the state of five option checkboxes. The page stays
			// disabled until SendCSVFinished re-enables it.
			Backend.SendCSVBegin(this.sendCSV_FileNameTextBox.Text, this.sendCSV_SendRandomCheckBox.Checked, this.sendCSV_ReportCheckBox.Checked, this.sendCSV_VoiceCheckBox.Checked, this.sendCSV_ANumberCheckBox.Checked, this.sendCSV_DiacriticsCheckBox.Checked);
			if (Settings.ShowSendDetails)
			{
				// Blocks until the details dialog closes. Abort posts a status message, sets
				// Backend.CancelSendCSV and keeps the page disabled. OK keeps the page disabled
				// and shows the stop button with Tag "CSV". Any other result does nothing more.
				DialogResult dialogResult = this._backendOutputForm.ShowDialog();
				if (dialogResult == DialogResult.Abort)
				{
					StatusManager.ProcessUpdateStatus(Messages.StopSendingCSV);
					Backend.CancelSendCSV = true;
					this.SetSendCSVPageEnabled(false);
					return;
				}
				if (dialogResult == DialogResult.OK)
				{
					this.SetSendCSVPageEnabled(false);
					this.statusBar_StopButton.Tag = "CSV";
					this.statusBar_StopButton.Visible = true;
					return;
				}
			}
			else
			{
				// Without the dialog, the stop button is shown at once with the same "CSV" tag as
				// in the OK case.
				this.SetSendCSVPageEnabled(false);
				this.statusBar_StopButton.Tag = "CSV";
				this.statusBar_StopButton.Visible = true;
			}
		}

		/// <summary>
		/// May be raised off the UI thread, so the call is marshalled through Invoke. If Invoke
		/// throws because the handle is gone, the finish logic still runs directly on the calling
		/// thread; if the finish logic itself threw on the UI thread, it is not run again.
		/// </summary>
		private void Backend_SendCSVCompleted(OutboxCSVMessage csv)
		{
			try
			{
				if (this.InvokeRequired)
				{
					// sendCSVFinished is a delegate field invoked with csv as its only argument,
					// so SendCSVFinished runs on the UI thread.
					this.Invoke(this.sendCSVFinished, new object[] { csv });
				}
				else
				{
					this.SendCSVFinished(csv);
				}
			}
			catch
			{
				if (!this.InvokeRequired)
					this.SendCSVFinished(csv);
			}
		}

		private void SendCSVFinished(OutboxCSVMessage csv)
		{
			// Hides the stop button and re-enables the page first, whatever zbyvaPoslatSMS holds.
			this.statusBar_StopButton.Visible = false;
			this.SetSendCSVPageEnabled(true);
			// The page is reset only when zbyvaPoslatSMS is zero: the file name and preview are
			// cleared, the finished message is added to the outbox, and the labels are restored.
			// Otherwise only the details-form step below runs.
			if (zbyvaPoslatSMS == 0)
			{
				this.sendCSV_FileNameTextBox.Text = "";
				this.sendCSV_PreviewListView.Items.Clear();
				try
				{
					// CanClose is called only when the details form was shown and the send was not
					// cancelled. Any exception falls back to re-enabling the page and hiding the
					// stop button.
					if (Settings.ShowSendDetails && !Backend.CancelSendCSV)
					{
						this._backendOutputForm.CanClose();
					}
					else
					{
						this.SetSendCSVPageEnabled(true);
						this.statusBar_StopButton.Visible = false;
					}
				}
				catch
				{
					this.SetSendCSVPageEnabled(true);
					this.statusBar_StopButton.Visible = false;
				}
				// A null csv adds nothing to the outbox and starts no save.
				if (csv != null)
				{
					MessagesManager.OutboxMessages.Add(csv);
					MessagesManager.MessagesOutboxSaveBegin();
				}
				this.longSMSwarming_label.Visible = false;
				// Restores the counter label to its text from the resources.
				this.CSVmessageCounter_label.Text = Resources.GetString("CSVmessageCounter_label.Text");
			}
			// Repeats the CanClose call outside the zero check, so it also happens when
			// zbyvaPoslatSMS is nonzero. Any exception is swallowed.
			try
			{
				if (Settings.ShowSendDetails && !Backend.CancelSendCSV)
				{
					this._backendOutputForm.CanClose();
				}
			}
			catch
			{
			}
			this.statusBar_StopButton.Visible = false;
			this.SetSendCSVPageEnabled(true);
		}

		/// <summary>
		/// Sets Enabled on each direct child of sendCSVPage. Nested controls follow their parent's
		/// enabled state under WinForms rules.
		/// </summary>
		private void SetSendCSVPageEnabled(bool val)
		{
			foreach (Control control in this.sendCSVPage.Controls)
			{
				control.Enabled = val;
			}
		}

		private void toolsImportAdress2MenuItem_Click(object sender, EventArgs e)
		{
			if (this.toolsImport2_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				Encoding encoding = System.Text.Encoding.Default;
				// The extension must be ".csv", compared case-insensitively.
				if (!string.Equals(Path.GetExtension(this.toolsImport2_openFileDialog.FileName), ".csv", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show(Messages.Import2ExtError_Text, Messages.Import2ExtError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// encoding is passed by ref, so ReadFileContent can replace the default with the
				// encoding it actually used. Later lines compare against that value.
				string content = Helper.ReadFileContent(this.toolsImport2_openFileDialog.FileName, ref encoding, System.Text.Encoding.Default);
				// Splits on '\n' only, so a trailing '\r' from CRLF lines stays on each line until
				// Trim removes it from the name.
				string[] lines = content.Split(new char[] { '\n' });
				if (lines.Length == 0)
				{
					return;
				}
				// The file is rejected only if no line contains '=' or ';'. One such line is
				// enough, and lines without a separator are skipped later.
				bool noSeparator = true;
				foreach (string line in lines)
				{
					if (line.IndexOf('=') != -1 || line.IndexOf(';') != -1)
					{
						noSeparator = false;
					}
				}
				if (noSeparator)
				{
					MessageBox.Show(Messages.Import2FormatError_Text, Messages.Import2FormatError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				foreach (string rawLine in lines)
				{
					string line = rawLine;
					// Lines not read as UTF-8 are converted to UTF-8 one at a time.
					if (encoding != System.Text.Encoding.UTF8)
					{
						line = Helper.ConvertEncoding(line, encoding, System.Text.Encoding.UTF8);
					}
					// The count of 2 splits at the first '=' or ';' only, so the name may still
					// contain separators. For example, "123;Office; East" gives number "123" and
					// name "Office; East".
					string[] parts = line.Split(new char[] { '=', ';' }, 2);
					if (parts.Length == 2)
					{
						// Adds a contact with -1 as the first argument and the trimmed name, then
						// gives it the trimmed first part as its primary telephone number.
						// Existing contacts are not checked for duplicates.
						Contact contact = ContactsManager.Contacts.Add(-1, parts[1].Trim());
						contact.Numbers.Add(new ContactNumber(ContactNumberType.PrimaryTelephoneNumber, parts[0].Trim()));
					}
				}
				MessageBox.Show(Messages.Import2OK_Text, Messages.Import2OK_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ContactsManager.Save();
			}
		}

		private void toolsImportAdress3MenuItem_Click(object sender, EventArgs e)
		{
			if (this.toolsImport3_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The extension must be ".xml", compared case-insensitively.
				if (!string.Equals(Path.GetExtension(this.toolsImport3_openFileDialog.FileName), ".xml", StringComparison.OrdinalIgnoreCase))
				{
					MessageBox.Show(Messages.Import3ExtError_Text, Messages.Import3ExtError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				XmlDocument xmlDocument = new XmlDocument();
				// With XmlResolver set to null, Load fetches no external DTDs or entities. The
				// parse here only checks that the file is well-formed XML.
				xmlDocument.XmlResolver = null;
				try
				{
					xmlDocument.Load(this.toolsImport3_openFileDialog.FileName);
				}
				catch
				{
					MessageBox.Show(Messages.Import3FormatError_Text, Messages.Import3FormatError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				// The file is read a second time by ContactsManager.Load. Its contacts are
				// appended to the existing list and then saved.
				Contact[] contacts = ContactsManager.Load(this.toolsImport3_openFileDialog.FileName);
				ContactsManager.Contacts.AddRange(contacts);
				MessageBox.Show(Messages.Import3OK_Text, Messages.Import3OK_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				ContactsManager.Save();
			}
		}

		private void helpContentMenuItem_Click(object sender, EventArgs e)
		{
			Process process = new Process();
			// The address opened depends on AppVersion.Company, and only the three listed values
			// set a FileName before Start.
			if (AppVersion.Company == "Calmera")
			{
				process.StartInfo.FileName = "http://www.vendor.example";
			}
			else if (AppVersion.Company == "TalvoZo")
			{
				process.StartInfo.FileName = "http://aweg.carrier.example/help";
			}
			else if (AppVersion.Company == "Vallania")
			{
				process.StartInfo.FileName = "http://www.reseller.example/files/SK/documents/manualy/b-SMS-navod-na-pouzitie.pdf";
			}
			process.Start();
		}

		private void outbox_contextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Open needs exactly one selected row, resend needs exactly one row holding an
			// OutboxSMSMessage, and delete needs at least one row. The && stops SelectedItems[0]
			// being read when nothing is selected.
			this.outbox_openMenuItem.Enabled = (this.outbox_ListView.SelectedItems.Count == 1);
			this.outbox_resendMenuItem.Enabled = (this.outbox_ListView.SelectedItems.Count == 1 && MessagesManager.OutboxMessages[(ulong)this.outbox_ListView.SelectedItems[0].Tag] is OutboxSMSMessage);
			this.outbox_deleteMenuItem.Enabled = (this.outbox_ListView.SelectedItems.Count >= 1);
		}

		private void toolsExportAdress3MenuItem_Click(object sender, EventArgs e)
		{
			if (this.toolsExport3_saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// A failed save shows the error text with the full exception string appended
					// and skips the success message.
					ContactsManager.Save(this.toolsExport3_saveFileDialog.FileName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(Messages.Export3FormatError_Text + ex.ToString(), Messages.Export3FormatError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return;
				}
				MessageBox.Show(Messages.Export3OK_Text, Messages.Export3OK_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The inbox tools are hidden first and shown again only for tab 1, so no buttons from
			// the previous tab stay visible.
			this.oznacitVse_inbox.Visible = false;
			this.OdstranitOznacene_inbox.Visible = false;
			this.ulozitOznacene_inbox.Visible = false;
			this.toolStripSeparator1.Visible = false;
			// Tab 0 enables the new, open and save buttons and menu items, hides every list tool
			// and returns early.
			if (this.tabControl.SelectedIndex == 0)
			{
				this.newToolButton.Enabled = true;
				this.openToolButton.Enabled = true;
				this.saveToolButton.Enabled = true;
				this.smsNewMenuItem.Enabled = true;
				this.smsOpenMenuItem.Enabled = true;
				this.smsSaveMenuItem.Enabled = true;
				this.oznacitVse_inbox.Visible = false;
				this.OdstranitOznacene_inbox.Visible = false;
				this.ulozitOznacene_inbox.Visible = false;
				this.toolStripSeparator1.Visible = false;
				this.deleteSelected_toolStripButton.Visible = false;
				this.saveSelected_toolStripButton.Visible = false;
				this.selectAll_toolStripButton.Visible = false;
				return;
			}
			// Every tab other than 0 disables the new, open and save buttons and menu items.
			this.newToolButton.Enabled = false;
			this.openToolButton.Enabled = false;
			this.saveToolButton.Enabled = false;
			this.smsNewMenuItem.Enabled = false;
			this.smsOpenMenuItem.Enabled = false;
			this.smsSaveMenuItem.Enabled = false;
			if (this.tabControl.SelectedIndex == 2)
			{
				for (int i = 0; i < this.outbox_ListView.Items.Count; i++)
				{
					// Date columns 3 and 5 of 19 characters lose their last three characters, the
					// seconds. Each time the tab is selected, only text still 19 characters long
					// is shortened, so a trimmed value is not cut again.
					if (this.outbox_ListView.Items[i].SubItems[3].Text.Length == 19)
					{
						this.outbox_ListView.Items[i].SubItems[3].Text = this.outbox_ListView.Items[i].SubItems[3].Text.Remove(this.outbox_ListView.Items[i].SubItems[3].Text.Length - 3);
					}
					if (this.outbox_ListView.Items[i].SubItems[5].Text.Length == 19)
					{
						this.outbox_ListView.Items[i].SubItems[5].Text = this.outbox_ListView.Items[i].SubItems[5].Text.Remove(this.outbox_ListView.Items[i].SubItems[5].Text.Length - 3);
					}
				}
				// Refresh redraws the shortened dates, and Sort applies the list's sorter again.
				this.outbox_ListView.Refresh();
				this.outbox_ListView.Sort();
				// Only tab 2 shows the outbox delete, save and select-all buttons.
				this.toolStripSeparator1.Visible = true;
				this.deleteSelected_toolStripButton.Visible = true;
				this.saveSelected_toolStripButton.Visible = true;
				this.selectAll_toolStripButton.Visible = true;
			}
			else
			{
				this.toolStripSeparator1.Visible = false;
				this.deleteSelected_toolStripButton.Visible = false;
				this.saveSelected_toolStripButton.Visible = false;
				this.selectAll_toolStripButton.Visible = false;
				if (this.tabControl.SelectedIndex == 0)
				{
					this.newSMS_NumbersBox.Focus();
				}
			}
			// Tab 1 shows the inbox tools and the separator again after the hiding above.
			if (this.tabControl.SelectedIndex == 1)
			{
				this.oznacitVse_inbox.Visible = true;
				this.OdstranitOznacene_inbox.Visible = true;
				this.ulozitOznacene_inbox.Visible = true;
				this.toolStripSeparator1.Visible = true;
			}
		}

		private void deleteSelected_toolStripButton_Click(object sender, EventArgs e)
		{
			// Does the same as the outbox context menu's delete: confirm, remove the messages by
			// Tag key, then save once.
			if (this.outbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			if (MessageBox.Show(string.Format(Messages.OutboxDeleteMessages, this.outbox_ListView.SelectedItems.Count), Messages.DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				foreach (ListViewItem listViewItem in this.outbox_ListView.SelectedItems)
				{
					IOutboxMessage outboxMessage = MessagesManager.OutboxMessages[(ulong)listViewItem.Tag];
					MessagesManager.OutboxMessages.Remove(outboxMessage);
				}
				MessagesManager.MessagesOutboxSaveBegin();
			}
		}

		private void selectAll_toolStripButton_Click(object sender, EventArgs e)
		{
			// Focuses the list view, then selects every row.
			this.outbox_ListView.Select();
			for (int i = 0; i < this.outbox_ListView.Items.Count; i++)
			{
				this.outbox_ListView.Items[i].Selected = true;
			}
		}

		private void saveSelected_toolStripButton_Click(object sender, EventArgs e)
		{
			if (this.outbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			// Suggests a file name. Fields are joined with ';' exactly as they are, with no
			// quoting.
			this.saveFileDialog1.FileName = "odchozi sms.csv";
			if (DialogResult.OK == this.saveFileDialog1.ShowDialog())
			{
				// The writer and stream are closed in finally, so the file is released even if a
				// write throws. StreamWriter writes UTF-8 by default.
				Stream stream = new FileStream(this.saveFileDialog1.FileName, FileMode.Create, FileAccess.Write);
				StreamWriter streamWriter = new StreamWriter(stream);
				try
				{
					foreach (ListViewItem listViewItem in this.outbox_ListView.SelectedItems)
					{
						IOutboxMessage outboxMessage = MessagesManager.OutboxMessages[(ulong)listViewItem.Tag];
						string text = "";
						// For SMS rows, the recipient text is replaced with the first number of
						// any contact whose DisplayName equals it. If several match, the last one
						// wins; if none match, the text is kept. Six fields are written:
						// recipient, text, sent date, sent count, delivered date and delivered
						// count.
						if (outboxMessage is OutboxSMSMessage)
						{
							text = outboxMessage.RecipientText;
							foreach (Contact contact in ContactsManager.Contacts)
							{
								if (contact.DisplayName == outboxMessage.RecipientText)
								{
									text = contact.Numbers.NumbersColl[0].Number;
								}
							}
							streamWriter.WriteLine("{0};{1};{2};{3};{4};{5}", new object[] { text, outboxMessage.Text, outboxMessage.SendedDateText, outboxMessage.SendedCount, outboxMessage.DeliveredDateText, outboxMessage.DeliveredCount });
						}
						else if (outboxMessage is OutboxCSVMessage)
						{
							// For CSV messages, one line is written per recipient after the
							// recipients are loaded. The empty fourth and sixth fields keep the
							// number, text and both dates in the same columns as SMS lines, and
							// the state goes in a seventh field. Dates use the "dd.MM.yyyy HH:mm"
							// format.
							OutboxCSVMessage outboxCSVMessage = (OutboxCSVMessage)outboxMessage;
							outboxCSVMessage.LoadOrCreateRecipients();
							for (int i = 0; i < outboxCSVMessage.Recipients.Count; i++)
							{
								RecipientCSV recipientCSV = outboxCSVMessage.Recipients[i];
								streamWriter.WriteLine("{0};{1};{2};;{3};;{4}", new object[] { recipientCSV.Number, recipientCSV.Text, recipientCSV.Date.ToString("dd.MM.yyyy HH:mm"), recipientCSV.DeliveredDate.ToString("dd.MM.yyyy HH:mm"), recipientCSV.State });
							}
						}
					}
				}
				finally
				{
					streamWriter.Close();
					stream.Close();
				}
			}
		}

		private void sendCSV_PreviewListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			// The last argument passed to ShowToolTipDetail is 1 for the preview list and 2 for
			// the outbox and inbox lists.
			Helper.ShowToolTipDetail(this.toolTip1, this.sendCSV_PreviewListView, e.Item.Index, 1);
		}

		private void outbox_ListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			Helper.ShowToolTipDetail(this.toolTip1, this.outbox_ListView, e.Item.Index, 2);
		}

		private void online_toolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Connecting runs on a background thread so the UI does not block during retries.
			// IsBackground lets the process exit without waiting for this thread.
			new Thread(new ThreadStart(this.tryConnect))
			{
				IsBackground = true
			}.Start();
		}

		private void tryConnect()
		{
			// Makes at most 15 attempts. IsOnline is checked before each Connect, with a 1000 ms
			// sleep after each one, and the loop ends as soon as the backend is online.
			for (int i = 0; i < 15; i++)
			{
				if (Backend.IsOnline)
				{
					break;
				}
				Backend.Connect();
				Thread.Sleep(1000);
			}
		}

		private void offline_toolStripMenuItem_Click(object sender, EventArgs e)
		{
			Backend.Disconect();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Any exception in a tick is swallowed. The rest of that tick is skipped, and the next
			// tick starts from the top.
			try
			{
				bool anyQueued = false;
				bool isNew = true;
				// A nonzero RedirectingIncomingMessages shows the redirect label in red.
				if (Settings.RedirectingIncomingMessages != 0)
				{
					this.redirect_toolStripStatusLabel.Visible = true;
					this.redirect_toolStripStatusLabel.ForeColor = Color.Red;
				}
				else
				{
					this.redirect_toolStripStatusLabel.Visible = false;
				}
				// A number starting with "420" gets a "+" prefix, and the result is stored back
				// into Settings. Later ticks then see "+" first and do not prefix it again.
				if (Settings.ANumber != null && Settings.ANumber.StartsWith("420"))
				{
					Settings.ANumber = Settings.ANumber.Insert(0, "+");
				}
				this.statusBar_Number.Text = Settings.ANumber;
				// A null, empty or "+"-only number counts as no number: both sender-number
				// checkboxes are disabled, and the tray text shows Messages.NoNumber.
				if (Settings.ANumber != "+" && Settings.ANumber != "" && Settings.ANumber != null)
				{
					if (Settings.ANumber.StartsWith("420"))
					{
						Settings.ANumber = Settings.ANumber.Insert(0, "+");
					}
					else
					{
						this.statusBar_Number.Text = Settings.ANumber;
					}
					this.sendCSV_ANumberCheckBox.Enabled = true;
					this.newSMS_ANumberCheckBox.Enabled = true;
					this.notifyIcon1.Text = "b-SMS " + Settings.ANumber;
				}
				else
				{
					this.statusBar_Number.Text = Messages.NoNumber;
					this.newSMS_ANumberCheckBox.Enabled = false;
					this.sendCSV_ANumberCheckBox.Enabled = false;
					this.notifyIcon1.Text = "b-SMS - " + Messages.NoNumber;
				}
				// The balance and the status-bar tooltip are added only when the account number,
				// money left and expiry date are all non-null.
				if (Settings.AccountNumber != null && Settings.AccountMoneyLeft != null && Settings.AccountExpireDate != null)
				{
					this.statusBar_Number.Text += string.Format(" | {1} Kč", Settings.ANumber, Settings.AccountMoneyLeft);
					this.toolTip1.SetToolTip(this.statusBar, string.Format(Messages.AccountInfoFormat, Settings.AccountNumber, Settings.AccountMoneyLeft, Settings.AccountExpireDate));
				}
				// When the backend is offline and bylPripojen is set, the number and balance text
				// set above is replaced with Messages.ConnectionInterupted.
				if (!Backend.IsOnline && bylPripojen)
				{
					this.statusBar_Number.Text = Messages.ConnectionInterupted;
				}
				// A non-empty ShowstatusText is passed to StatusManager and then cleared, so each
				// text is shown once.
				if (ShowstatusText != "")
				{
					StatusManager._showStatusText(ShowstatusText);
					ShowstatusText = "";
				}
				// Messages queued in newSmsRecived are merged into inboxMessages by ID. An ID already
				// in inboxMessages is skipped, so a message delivered twice shows one balloon and one
				// row.
				foreach (InboxMessage inboxMessage in newSmsRecived)
				{
					anyQueued = true;
					isNew = true;
					foreach (InboxMessage knownMessage in this.inboxMessages)
					{
						if (knownMessage.ID == inboxMessage.ID)
						{
							isNew = false;
						}
					}
					if (isNew)
					{
						this.inboxMessages.Add(inboxMessage);
						this.notifyIcon1.Visible = true;
						this.notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
						// The balloon names the sender's display name when there is one, and
						// otherwise the raw sender.
						if (inboxMessage.SenderName == "" || inboxMessage.SenderName == null)
						{
							this.notifyIcon1.BalloonTipText = Messages.NewMessage + inboxMessage.Sender;
						}
						else
						{
							this.notifyIcon1.BalloonTipText = Messages.NewMessage + inboxMessage.SenderName;
						}
						this.notifyIcon1.BalloonTipTitle = Messages.IncomingSMS;
						this.notifyIcon1.ShowBalloonTip(500);
					}
				}
				// After any queued message, the queue is emptied and the inbox redrawn. A set
				// inboxChanged flag also causes a redraw, so one tick can redraw twice.
				if (anyQueued)
				{
					newSmsRecived.Clear();
					this.inbox_showMessages();
					anyQueued = false;
				}
				if (this.inboxChanged)
				{
					this.inbox_showMessages();
					this.inboxChanged = false;
				}
			}
			catch
			{
			}
		}

		private void inbox_deleteMenuItem_Click(object sender, EventArgs e)
		{
			if (this.inbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			if (MessageBox.Show(string.Format(Messages.OutboxDeleteMessages, this.inbox_ListView.SelectedItems.Count), Messages.DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Deletes from the highest selected index down. GetInboxMsgIndex maps a view row
				// to a position in inboxMessages.
				for (int i = this.inbox_ListView.SelectedItems.Count - 1; i >= 0; i--)
				{
					// Each selected view index is turned into an inboxMessages position through
					// GetInboxMsgIndex and removed. The view is rebuilt once, by
					// inbox_showMessages, after the loop.
					this.inboxMessages.Remove(this.inboxMessages[this.GetInboxMsgIndex(this.inbox_ListView.SelectedItems[i].Index)]);
				}
				this.inbox_showMessages();
			}
		}

		private void inbox_deleteAllMenuItem_Click(object sender, EventArgs e)
		{
			// Runs only when at least one row is selected. On confirmation, RemoveRange(0, Count)
			// empties inboxMessages entirely, not just the selection.
			if (this.inbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			if (MessageBox.Show(Messages.DoYouWantDeleteMessage, Messages.DeleteTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.inboxMessages.RemoveRange(0, this.inboxMessages.Count);
				this.inbox_showMessages();
			}
		}

		private void inbox_resendMenuItem_Click(object sender, EventArgs e)
		{
			if (this.inbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			// Copies the selected message's text into the new-SMS box and switches to tab 0.
			this.newSMS_MessageTextBox.Text = this.inboxMessages[this.GetInboxMsgIndex()].Text;
			this.tabControl.SelectedIndex = 0;
		}

		private void inbox_replyMenuItem_Click(object sender, EventArgs e)
		{
			// The compose box is cleared before the selection check, so it is emptied even when
			// nothing is selected.
			this.newSMS_MessageTextBox.Text = "";
			if (this.inbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			InboxMessage inboxMessage = this.inboxMessages[this.GetInboxMsgIndex()];
			Recipient recipient = null;
			recipient = new Recipient(inboxMessage.Sender);
			// The message's sender becomes the only recipient before the view switches to the
			// compose tab.
			RecipientsManager.Recipients.Clear();
			RecipientsManager.Recipients.Add(recipient);
			this.tabControl.SelectedIndex = 0;
			this.newSMS_MessageTextBox.Focus();
		}

		private void inbox_ListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			Helper.ShowToolTipDetail(this.toolTip1, this.inbox_ListView, e.Item.Index, 2);
		}

		private void inbox_ListView_DoubleClick(object sender, EventArgs e)
		{
			// Double-click reuses the open menu item's handler.
			this.inbox_openMenuItem_Click(sender, e);
		}

		private void inbox_ListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (this.inbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			// Selecting a message marks it as read in inboxMessages and gives its row the read
			// state image.
			this.inboxMessages[this.GetInboxMsgIndex()].Status = true;
			this.inbox_ListView.SelectedItems[0].StateImageIndex = 1;
			// Refresh redraws the row with its new state image.
			this.inbox_ListView.Refresh();
		}

		private void save_btn_Click(object sender, EventArgs e)
		{
			if (this.inbox_ListView.SelectedItems.Count == 0)
			{
				return;
			}
			this.saveFileDialog1.FileName = "prichozi sms.csv";
			if (DialogResult.OK == this.saveFileDialog1.ShowDialog())
			{
				Stream stream = new FileStream(this.saveFileDialog1.FileName, FileMode.Create, FileAccess.Write);
				StreamWriter streamWriter = new StreamWriter(stream);
				InboxMessage inboxMessage = new InboxMessage();
				for (int i = 0; i < this.inbox_ListView.SelectedItems.Count; i++)
				{
					// Each selected row is mapped through GetInboxMsgIndex. The line written is
					// sender;text;time, with the time formatted by Helper.ToTimeString.
					inboxMessage = this.inboxMessages[this.GetInboxMsgIndex(this.inbox_ListView.SelectedItems[i].Index)];
					streamWriter.WriteLine(inboxMessage.Sender + ";" + inboxMessage.Text + ";" + Helper.ToTimeString(inboxMessage.date));
				}
				streamWriter.Close();
				stream.Close();
			}
		}

		private void zobrazit_notifyIcon_Click(object sender, EventArgs e)
		{
			// Shows the hidden form and gives it focus.
			base.Visible = true;
			this.Activate();
		}

		private void ukoncit_notifyIcon_Click(object sender, EventArgs e)
		{
			// Sets trueEnd to true before Close, the same as smsCloseMenuItem_Click does.
			this.trueEnd = true;
			base.Close();
		}

		private void smsCloseMenuItem_Click(object sender, EventArgs e)
		{
			this.trueEnd = true;
			base.Close();
		}

		private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Hides the form, shows it again, activates it and brings it to the front of the
			// z-order.
			base.Hide();
			base.Visible = true;
			this.Activate();
			base.BringToFront();
		}

		private void novaSMS_notifyMenu_Click(object sender, EventArgs e)
		{
			base.Visible = true;
			this.Activate();
			// Each tray menu item here opens the form on its own tab, index 0 to 3. Setting
			// SelectedIndex raises tabControl_SelectedIndexChanged only when the index actually
			// changes.
			this.tabControl.SelectedIndex = 0;
		}

		private void prijateSMS_notifyMenu_Click(object sender, EventArgs e)
		{
			base.Visible = true;
			this.Activate();
			this.tabControl.SelectedIndex = 1;
		}

		private void odeslaneSMS_notifyMenu_Click(object sender, EventArgs e)
		{
			base.Visible = true;
			this.Activate();
			this.tabControl.SelectedIndex = 2;
		}

		private void SMSzeSouboru_notifyMenu_Click(object sender, EventArgs e)
		{
			base.Visible = true;
			this.Activate();
			this.tabControl.SelectedIndex = 3;
		}

		private void toolsSettingsMenuItem_Click_1(object sender, EventArgs e)
		{
			// Opens the settings dialog modally, and its result is not used.
			SettingsForm settingsForm = new SettingsForm();
			settingsForm.ShowDialog();
		}
	}
}
