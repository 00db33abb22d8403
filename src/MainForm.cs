/*
 * The application's main window: it composes single SMS messages with a recipient list and a live
 * character count, saves and opens drafts as files, lists outbox and inbox messages, previews CSV
 * files of number;text rows and mirrors the backend's connection state. The constructor hooks the
 * form to static events of ContactsManager, DistributionListManager, MessagesManager,
 * RecipientsManager and Backend, and MainForm_Disposed unhooks them again. Handlers that can be
 * raised off the UI thread check InvokeRequired and re-enter themselves through BeginInvoke or
 * Invoke. Sending runs in three steps: SendSMSBegin flattens the recipients and starts
 * Backend.sendSMSHandler asynchronously; SendSMSEnd collects the result on the worker thread;
 * SendSMSFinished then runs on the UI thread to re-enable the page and store the sent messages in
 * the outbox. Closing the window hides it to the tray unless trueEnd is set or Windows is shutting
 * down, and only then does the real shutdown run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
	/// <summary>
	/// Hlavne okno aplikace.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
        #region Fields, constructor and joined handlers

        /// <summary>
        /// Shared log4net logger, used for progress and failures in file handling, sending and
        /// closing.
        /// </summary>
        internal static readonly ILog Log = LogManager.GetLogger(typeof(MainForm));
        /// <summary>
        /// The form's own resources, read by Backend and StatusManager for default texts.
        /// </summary>
        internal static ComponentResourceManager Resources = new ComponentResourceManager(typeof(MainForm));

        /// <summary>
        /// Raised by the new-contact menu when the integrated editor is not used.
        /// </summary>
        public event AddContactHandler AddContact;

        /// <summary>
        /// While false, FormClosing cancels a user close and hides the window to the tray instead;
        /// only when true, or at a Windows shutdown, does the real shutdown run.
        /// </summary>
        private bool trueEnd = false;
        /// <summary>
        /// Gate for newSMS_RecipientsBox_SelectedIndexChanged: while false, the handler does
        /// nothing except set the flag back to true, so refilling the combo adds no recipient.
        /// </summary>
        private bool pridavatPrijemce = true;
        private bool inboxChanged = false;
        /// <summary>
        /// Chooses between the built-in ContactDetailForm and raising AddContact when the user asks
        /// for a new contact.
        /// </summary>
        private bool UseIntegratedAddressBookEditor = true;
        /// <summary>
        /// Reused for every recount of the message text; it supplies the maximum length, the
        /// too-long flag and the number of SMS parts.
        /// </summary>
        private TextSplitter textSplitter = new TextSplitter();
        /// <summary>
        /// Held oldest first; the inbox list shows it in reverse, and GetInboxMsgIndex maps rows
        /// back to positions.
        /// </summary>
        private List<InboxMessage> inboxMessages = new List<InboxMessage>();
        /// <summary>
        /// Set only while a send shows its details; _backendOutputForm_FormClosed disposes it and
        /// sets it back to null.
        /// </summary>
        private BackendOutputForm _backendOutputForm;
        /// <summary>
        /// Its Tag ("SMS" or "CSV") decides which Backend cancel flag a click sets.
        /// </summary>
        private ToolStripButton statusBar_StopButton;
        /// <summary>
        /// These delegates are created once in the constructor so that Invoke can be passed a ready
        /// delegate from worker threads.
        /// </summary>
        private RecipientListChangedHandler recipientListChanged;
        private SendSMSFinishedHandler sendSMSFinished;
        private SendCSVFinishedHandler sendCSVFinished;

        public MainForm()
        {
            // Must run first, because the lines below use statusBar and other controls it creates.
            InitializeComponent();

            statusBar_StopButton = new ToolStripButton(Common.StatusBar_StopButton_Text);
            statusBar_StopButton.Visible = false;
            statusBar_StopButton.Click += new EventHandler(statusBar_StopButton_Click);
            statusBar.Items.Add(statusBar_StopButton);

            // StatusManager keeps the form and the status label and progress bar from here on, for
            // status texts from any thread.
            StatusManager.Init(this, statusBar_Text, statusBar_Progress);

            recipientListChanged = new RecipientListChangedHandler(RecipientsListChanged);
            sendSMSFinished = new SendSMSFinishedHandler(SendSMSFinished);
            sendCSVFinished = new SendCSVFinishedHandler(SendCSVFinished);

            // The load and save events run through BeginInvoke, which takes one target only.
            ContactsManager.ContactsLoad -= ContactsManager.Load;
            // Each -= before its += leaves exactly one copy of the handler even if this
            // constructor runs more than once; a second copy would make the event a multicast
            // delegate, and BeginInvoke on that throws.
            ContactsManager.ContactsLoad += ContactsManager.Load;
            ContactsManager.ContactsSave -= ContactsManager.Save;
            ContactsManager.ContactsSave += ContactsManager.Save;
            DistributionListManager.DLLoad -= DistributionListManager.Load;
            DistributionListManager.DLLoad += DistributionListManager.Load;
            DistributionListManager.DLSave -= DistributionListManager.Save;
            DistributionListManager.DLSave += DistributionListManager.Save;

            // Contacts and distribution lists share one handler, because both feed the same
            // recipients combo.
            ContactsManager.ContactsChanged += ContactsManager_ContactChanged;
            DistributionListManager.DLChanged += ContactsManager_ContactChanged;
            MessagesManager.OutboxMessagesChanged += MessagesManager_OutboxMessagesChanged;
            RecipientsManager.RecipientsListChanged += RecipientsManager_RecipientsListChanged;
            Backend.BackendStateChanged += Backend_BackendStateChanged;
            Backend.BackendDataReceived += Backend_BackendDataReceived;
            Backend.SendCSVCompleted += Backend_SendCSVCompleted;
            Backend.SendCSVEstimationOfTime += Backend_SendCSVEstimationOfTime;
            // Idle keeps the toolbar and menu buttons' enabled state in step with the current list
            // selections.
            Application.Idle += Application_Idle;
            Disposed += new EventHandler(MainForm_Disposed);
        }

        /// <summary>
        /// Detaches the form from the static events it joined, so a disposed form gets no calls.
        /// </summary>
        private void MainForm_Disposed(object sender, EventArgs e)
        {
            ContactsManager.ContactsChanged -= ContactsManager_ContactChanged;
            DistributionListManager.DLChanged -= ContactsManager_ContactChanged;
            MessagesManager.OutboxMessagesChanged -= MessagesManager_OutboxMessagesChanged;
            RecipientsManager.RecipientsListChanged -= RecipientsManager_RecipientsListChanged;
            Backend.BackendStateChanged -= Backend_BackendStateChanged;
            Backend.BackendDataReceived -= Backend_BackendDataReceived;
            Backend.SendCSVCompleted -= Backend_SendCSVCompleted;
            Backend.SendCSVEstimationOfTime -= Backend_SendCSVEstimationOfTime;
            Application.Idle -= Application_Idle;
        }

        /// <summary>
        /// Restores the check boxes from Settings, fills the combo, counter and outbox, syncs the
        /// tab-dependent UI and, when the connection settings are complete and a settings file
        /// exists, connects.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            newSMS_ReportCheckBox.Checked = Settings.NewSMSReport;
            newSMS_VoiceCheckBox.Checked = Settings.NewSMSVoice;
            newSMS_ANumberCheckBox.Checked = Settings.NewSMSANumber;
            sendCSV_ReportCheckBox.Checked = Settings.SendCSVReport;
            sendCSV_VoiceCheckBox.Checked = Settings.SendCSVVoice;
            sendCSV_ANumberCheckBox.Checked = Settings.SendCSVANumber;
            sendCSV_SendRandomCheckBox.Checked = Settings.SendCSVRandom;

            // Called directly here; on the UI thread it skips the BeginInvoke branch and fills the
            // combo at once.
            ContactsManager_ContactChanged();
            RecountSmsText();
            ReloadOutboxMessages();
            // Raised by hand so whatever the tab change handler sets up also matches the tab shown
            // at start.
            tabControl_SelectedIndexChanged(tabControl, EventArgs.Empty);

            // With complete settings the client goes online at once.
            if (!string.IsNullOrEmpty(Settings.ConnectionAddress) && !string.IsNullOrEmpty(Settings.ConnectionUserName) && !string.IsNullOrEmpty(Settings.ConnectionPassword) && File.Exists(Helper.SettingsFileName))
                Backend.Connect();
        }

        /// <summary>
        /// An untagged button or any other Tag value does nothing; the flag set here is read by the
        /// running send.
        /// </summary>
        private void statusBar_StopButton_Click(object sender, EventArgs e)
        {
            if ((string)statusBar_StopButton.Tag == "SMS")
            {
                StatusManager.ProcessUpdateStatus(Messages.StopSendingSMS);
                Backend.CancelSendSMS = true;
            }
            else if ((string)statusBar_StopButton.Tag == "CSV")
            {
                StatusManager.ProcessUpdateStatus(Messages.StopSendingCSV);
                Backend.CancelSendCSV = true;
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Chained assignment: both buttons of a list are enabled together, as soon as at least
            // one row is selected.
            deleteSelected_toolStripButton.Enabled = saveSelected_toolStripButton.Enabled = outbox_ListView.SelectedItems.Count > 0;
            OdstranitOznacene_inbox.Enabled = ulozitOznacene_inbox.Enabled = inbox_ListView.SelectedItems.Count > 0;
        }

        private void Backend_BackendStateChanged(BackendState state)
        {
            // State changes may come from a backend thread; BeginInvoke re-enters this method on
            // the UI thread without making the caller wait.
            if (InvokeRequired)
            {
                BeginInvoke(new BackendStateChangedHandler(Backend_BackendStateChanged), state);
                return;
            }
            // The split button copies the image and text of the matching menu item; any state
            // other than Online or Connecting is shown as offline.
            ToolStripMenuItem item = state == BackendState.Online ? online_toolStripMenuItem : (state == BackendState.Connecting ? connecting_toolStripMenuItem : offline_toolStripMenuItem);
            Connecting_toolStripSplitButton.Image = item.Image;
            Connecting_toolStripSplitButton.Text = item.Text;
            // In the Connecting state neither item is checked.
            online_toolStripMenuItem.Checked = state == BackendState.Online;
            offline_toolStripMenuItem.Checked = state == BackendState.Offline;
            // A new backend is connecting (after Disconect the process is gone): show its details.
            if (state == BackendState.Connecting && Backend.BackendProcess != null && Settings.ShowConnectionDetails)
                ConnectionDetailsForm.ShowDetails();
        }

        /// <summary>
        /// Backend output is only logged, at debug level.
        /// </summary>
        private void Backend_BackendDataReceived(string data)
        {
            Log.Debug(data);
        }

        private void Backend_SendCSVEstimationOfTime(TimeSpan running, TimeSpan remaining)
        {
            // Both spans are formatted as hours:minutes:seconds through the custom TimeSpan format
            // with escaped colons.
            StatusManager.ProcessUpdateStatus(string.Format(Messages.SendCSVEstimation, running.ToString(@"hh\:mm\:ss"), remaining.ToString(@"hh\:mm\:ss")));
        }

        /// <summary>
        /// Refills the recipients combo: the manual-entry item, every number of every contact,
        /// then the distribution lists.
        /// </summary>
        private void ContactsManager_ContactChanged()
        {
            // Raised from manager events, possibly on another thread, so the refill is moved to
            // the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new ContactsRefreshHandler(ContactsManager_ContactChanged));
                return;
            }
            // Off while the items are replaced, so selecting index 0 below is not handled as a
            // user's pick.
            pridavatPrijemce = false;
            newSMS_RecipientsBox.BeginUpdate();
            newSMS_RecipientsBox.Items.Clear();
            // Index 0 is always the manual-entry item; the selection handler and
            // newSMS_AddRecipientButton_Click treat index 0 as "type a number".
            newSMS_RecipientsBox.Items.Add(new ContactListItem(Messages.RucniZadaniCisla, null, ContactType.HandWriting, null));
            foreach (Contact contact in ContactsManager.Contacts)
            {
                foreach (ContactNumber number in contact.Numbers)
                {
                    // Every non-empty number gets its own entry, so a contact with two numbers
                    // appears twice with the same name; empty numbers are left out.
                    if (!string.IsNullOrEmpty(number.Number))
                        newSMS_RecipientsBox.Items.Add(new ContactListItem(contact.DisplayName, number.Number, ContactType.Contact, contact.ID));
                }
            }
            // The distribution lists can still be null here, for example when the contacts event
            // fires first; then only contacts are listed.
            if (DistributionListManager.DistributionLists != null)
            {
                foreach (DistributionList dl in DistributionListManager.DistributionLists)
                    newSMS_RecipientsBox.Items.Add(new ContactListItem(dl.DisplayName, null, ContactType.DistributionList, dl.ID));
            }
            // Selecting the manual entry after the refill leaves the numbers box in manual mode,
            // whatever was selected before.
            newSMS_RecipientsBox.SelectedIndex = 0;
            newSMS_RecipientsBox.EndUpdate();
            pridavatPrijemce = true;
        }

        private void MessagesManager_OutboxMessagesChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new OutboxMessagesChangedHandler(MessagesManager_OutboxMessagesChanged));
                return;
            }
            ReloadOutboxMessages();
        }

        /// <summary>
        /// Fills the inbox page from inboxMessages, newest first; a read message gets state image 1.
        /// </summary>
        private void inbox_showMessages()
        {
            // The list is rebuilt from inboxMessages on every call, in reverse order.
            inbox_ListView.BeginUpdate();
            inbox_ListView.Items.Clear();
            for (int i = inboxMessages.Count - 1; i >= 0; i--)
            {
                InboxMessage message = inboxMessages[i];
                ListViewItem item = new ListViewItem();
                // State image 1 marks a message whose Status is true; any other gets image 0.
                item.StateImageIndex = message.Status ? 1 : 0;
                // Falls back to the raw sender number when there is no sender name.
                item.SubItems.Add(string.IsNullOrEmpty(message.SenderName) ? message.Sender : message.SenderName);
                item.SubItems.Add(message.Text);
                item.SubItems.Add(Helper.ToTimeString(message.date));
                inbox_ListView.Items.Add(item);
            }
            inbox_ListView.EndUpdate();
        }

        /// <summary>
        /// Position in inboxMessages of the first selected inbox row.
        /// </summary>
        private int GetInboxMsgIndex()
        {
            // Throws when nothing is selected, so callers check the selection count first.
            return GetInboxMsgIndex(inbox_ListView.SelectedItems[0].Index);
        }

        /// <summary>
        /// Position in inboxMessages of the given inbox row; rows show inboxMessages from its end.
        /// </summary>
        private int GetInboxMsgIndex(int row)
        {
            // Rows are shown in reverse, e.g. with 5 messages row 0 maps to position 4 and row 4
            // to position 0.
            return inboxMessages.Count - 1 - row;
        }

        private void inbox_contextMenu_Opening(object sender, CancelEventArgs e)
        {
            // Open, reply and resend need exactly one row; save and both delete items need at
            // least one.
            bool one = inbox_ListView.SelectedItems.Count == 1;
            bool any = inbox_ListView.SelectedItems.Count > 0;
            inbox_openMenuItem.Enabled = one;
            inbox_replyMenuItem.Enabled = one;
            inbox_resendMenuItem.Enabled = one;
            save_btn.Enabled = any;
            inbox_deleteMenuItem.Enabled = any;
            inbox_deleteAllMenuItem.Enabled = any;
        }

        /// <summary>
        /// Shows the selected message and runs the inbox action the user picks.
        /// </summary>
        private void inbox_openMenuItem_Click(object sender, EventArgs e)
        {
            // Guard for a call with no selection, e.g. from a double-click on empty space.
            if (inbox_ListView.SelectedItems.Count == 0)
                return;
            InboxMessage message = inboxMessages[GetInboxMsgIndex()];
            // Only Reply, Resend and Delete trigger an action; any other result just closes the
            // detail.
            switch (DetailSMSForm.ShowDetail(message))
            {
                case DetailResult.Reply:
                    inbox_replyMenuItem_Click(sender, e);
                    break;
                case DetailResult.Resend:
                    inbox_resendMenuItem_Click(sender, e);
                    break;
                case DetailResult.Delete:
                    // Removed by reference, after which the list is rebuilt so the row indexes
                    // match the list again.
                    inboxMessages.Remove(message);
                    inbox_showMessages();
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Provede znovununacteni odchozich zprav z pameti a jejich zobrazeni.
        /// </summary>
		private void ReloadOutboxMessages()
		{
			// The first visible row is remembered so the list does not jump back to the top after
			// the rebuild.
			int topIndex = 0;
			if ( outbox_ListView.TopItem != null )
				topIndex = outbox_ListView.TopItem.Index;

			outbox_ListView.BeginUpdate();
			outbox_ListView.Items.Clear();

			// Newest entries first; only SMS and CSV outbox messages get a row, any other type is
			// skipped.
			for( int i =  MessagesManager.OutboxMessages.Count - 1; i >= 0; i-- )
			{
				IOutboxMessage message = MessagesManager.OutboxMessages[i];
				if( message is OutboxSMSMessage )
				{
					ListViewItem item = new ListViewItem( );
					// State image 0 marks a single SMS, image 2 below marks a CSV send.
					item.StateImageIndex = 0;
					// Without this, the italic font set on one subitem would be ignored in favour
					// of the item's style.
					item.UseItemStyleForSubItems = false;
					// The message ID is kept in Tag so selected rows can be matched back to outbox
					// messages.
					item.Tag = message.ID;
					item.SubItems.Add( message.RecipientText );
					item.SubItems.Add( message.Text );
					item.SubItems.Add( message.SendedDateText );
					item.SubItems.Add( message.SendedCount.ToString( ) );
					if ( message.IsDeliveryDisabled )
					{
						// With delivery disabled, the delivery-date column shows the italic label
						// and the delivered-count column "--".
						ListViewItem.ListViewSubItem dsi = item.SubItems.Add( Localization.DeliveryState.Disabled ); 
						dsi.Font = new Font( dsi.Font, FontStyle.Italic );
                        item.SubItems.Add("--");    // nemame s cim znacit datum doruceni a pocet doruceni pokud je zakazano doruceni -
					}
					else
					{
						item.SubItems.Add( message.DeliveredDateText );
						item.SubItems.Add( message.DeliveredCount.ToString( ) );
					}
					// SMS rows end with the sent date once more in a last column; CSV rows stop
					// after the delivered count.
					item.SubItems.Add( message.SendedDateText );
                    
					outbox_ListView.Items.Add( item );
				}
                else if (message is OutboxCSVMessage)
                {
                    ListViewItem item = new ListViewItem();
                    item.StateImageIndex = 2;
                    item.UseItemStyleForSubItems = false;
                    item.Tag = message.ID;
                    item.SubItems.Add(message.RecipientText);
                    item.SubItems.Add(message.Text);
                    item.SubItems.Add(message.SendedDateText);
                    item.SubItems.Add(message.SendedCount.ToString());
                    if (message.IsDeliveryDisabled)
                    {
                        ListViewItem.ListViewSubItem dsi = item.SubItems.Add(Localization.DeliveryState.Disabled);
                        dsi.Font = new Font(dsi.Font, FontStyle.Italic);
                        item.SubItems.Add("--");    // nemame s cim znacit datum doruceni a pocet doruceni pokud je zakazano doruceni -
                    }
                    else
                    {
                        item.SubItems.Add(message.DeliveredDateText);
                        item.SubItems.Add(message.DeliveredCount.ToString());
                    }
                    
                    outbox_ListView.Items.Add(item);
                }
			}

			// EndUpdate comes before restoring TopItem, so the item to scroll to is already laid
			// out.
			outbox_ListView.EndUpdate();

			// Index 0 needs no restore. If rows were removed and the outbox shrank, the old index
			// may be past the end of Items, and the view stays at the top.
			if ( topIndex != -1 && topIndex != 0 && topIndex < outbox_ListView.Items.Count )
				outbox_ListView.TopItem = outbox_ListView.Items[topIndex];
		}

        /// <summary>
        /// Po aktualizaci seznamu prijemcu obnovi zobrazeni
        /// </summary>
        private void RecipientsManager_RecipientsListChanged()
        {
            // Unlike the other handlers this uses Invoke, so a worker-thread caller waits until
            // the list is redrawn.
            if (InvokeRequired)
            {
                Invoke(recipientListChanged);
            }
            else
            {
                RecipientsListChanged();
            }
        }

        /// <summary>
        /// Po aktualizaci seznamu prijemcu obnovi zobrazeni
        /// </summary>
        private void RecipientsListChanged()
        {
            // The list holds the Recipient objects themselves, which lets the remove button hand
            // them back to RecipientsManager.
            newSMS_RecipientsList.BeginUpdate();
            newSMS_RecipientsList.Items.Clear();
            foreach (Recipient recipient in RecipientsManager.Recipients)
            {
                newSMS_RecipientsList.Items.Add(recipient);
            }
            newSMS_RecipientsList.EndUpdate();
        }

		/// <summary>
		/// Runs after the first paint: it starts loading contacts and outbox, then asks for missing
		/// settings.
		/// </summary>
		private void MainForm_Shown(object sender, System.EventArgs e)
		{
            // Forces a paint so the window is visible before the loads start and any message box
            // appears.
            this.Refresh();
            // Nacteni listu kontaktu
            ContactsManager.ContactsLoadBegin( );
			// Nacteni zprav
			MessagesManager.MessagesOutboxLoadBegin( );

			// Without a settings file the user is offered the settings dialog; Yes opens it and
			// returns, while No falls through to the connection check below, which asks again.
			if ( ! File.Exists( Helper.SettingsFileName ) )
			{
                Log.Info("Settings file not exists.");
				if ( MessageBox.Show( Messages.SettingsFileNotFound_Text, Messages.SettingsFileNotFound_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ) == DialogResult.Yes )
				{
					SettingsForm f = new SettingsForm( );
					f.ShowDialog( );
					return;
				}
			}

			// Each of the three connection values is checked for both null and empty.
			if(
				Settings.ConnectionAddress == "" || Settings.ConnectionAddress == null ||
				Settings.ConnectionPassword == "" || Settings.ConnectionPassword == null ||
				Settings.ConnectionUserName == "" || Settings.ConnectionUserName == null )
			{
                Log.Info("Settings - Connection empty");
				if ( MessageBox.Show( Messages.SettingsConnectionEmpty_Text, Messages.SettingsConnectionEmpty_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk ) == DialogResult.Yes )
				{
					SettingsForm f = new SettingsForm( );
					f.ShowDialog( );
				}
			}
		}

		/// <summary>
		/// Real shutdown only when trueEnd is set or Windows shuts down; every other close is
		/// cancelled and the window goes to the tray.
		/// </summary>
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            try
            {
                if (trueEnd || e.CloseReason == CloseReason.WindowsShutDown)
                {

                    if (this != null)
                    inbox_showMessages();
                    // Only a user close asks about an unsent draft (text or recipients); at
                    // Windows shutdown the draft is dropped without a question, and No, which is
                    // the default button, cancels the close.
                    if (NonSendedMessage())
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            if (DialogResult.No == MessageBox.Show(Messages.ClosingForm_Text, Messages.ClosingForm_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }

                    // From here on the shutdown continues and the close is no longer cancelled.
                    Log.Info("Closing application");

                    // Unhooked before Disconect, so the state change it causes no longer updates
                    // the closing form.
                    Backend.BackendDataReceived -= Backend_BackendDataReceived;
                    Backend.BackendStateChanged -= Backend_BackendStateChanged;

                    Backend.Disconect();

                    // Ulozeni konfigurace
                    Log.Info("Settings save begin");
                    // Settings are saved before the processes are killed, so the stored values
                    // include the latest check box states.
                    Settings.Save();
                    Log.Info("Settings save finished");

                    // hack na ukončení procesu přes proceshackera
                    System.Collections.ArrayList arrID = new System.Collections.ArrayList();

                    // Process IDs from all three names are collected first and killed afterwards.
                    // A process that has exited in the meantime makes GetProcessById or Kill
                    // throw; the catch below then logs it, and the rest of the shutdown steps is
                    // skipped.
                    System.Diagnostics.Process[] procHacker = System.Diagnostics.Process.GetProcessesByName
                                                              ("smsbackend");

                    // Each name's matches are collected into arrID; the next two blocks do the
                    // same for the other two names.
                    for (int pom = 0; pom < procHacker.Length; pom++)
                    {
                        arrID.Add(procHacker[pom].Id);
                    }

                    System.Diagnostics.Process[] prochacker = System.Diagnostics.Process.GetProcessesByName
                                                              ("b-SMS");

                    for (int pom = 0; pom < prochacker.Length; pom++)
                    {
                        arrID.Add(prochacker[pom].Id);
                    }


                    System.Diagnostics.Process[] prochacker2 = System.Diagnostics.Process.GetProcessesByName
                                                              ("b-SMS.vshost");

                    for (int pom = 0; pom < prochacker2.Length; pom++)
                    {
                        arrID.Add(prochacker2[pom].Id);
                    }


                    // The IDs were stored as boxed ints in the ArrayList, hence Convert.ToInt32
                    // before the lookup.
                    for (int kil = 0; kil < arrID.Count; kil++)
                    {
                        System.Diagnostics.Process.GetProcessById(Convert.ToInt32(arrID[kil])).Kill();
                    }

                    // Idle is unhooked last; MainForm_Disposed unhooks it again, which does
                    // nothing if it is already gone.
                    Application.Idle -= Application_Idle;


                }
                else
                {
                    // Cancelling the close keeps the form alive; the tray balloon shows the
                    // current online or offline state for 500 ms.
                    e.Cancel = true;
                    notifyIcon1.BalloonTipIcon = ToolTipIcon.Info;
                    if (Backend.IsOnline)
                        notifyIcon1.BalloonTipText = "b-SMS:online";
                    else
                        notifyIcon1.BalloonTipText = "b-SMS:offline";
                    notifyIcon1.ShowBalloonTip(500);
                    // A stored number starting with "420" gets a leading "+", written back into
                    // Settings, e.g. "420123" becomes "+420123"; the number then starts with "+"
                    // and later closes do not add a second one.
                    if (Settings.ANumber != "" && Settings.ANumber != null)
                    {
                        if (Settings.ANumber.StartsWith("420"))
                            Settings.ANumber=Settings.ANumber.Insert(0,"+");
                        notifyIcon1.Text = "b-SMS " + Settings.ANumber;
                    }
                    else
                        notifyIcon1.Text = "b-SMS - " + Messages.NoNumber;


                    // Hiding keeps the form and its event handlers alive, so incoming events still
                    // update it.
                    Hide();
                }
            
            }
            catch (Exception exc)
            {
                // Any exception in the close path is logged and swallowed; the close then goes
                // ahead unless e.Cancel was already set.
                Log.Error("Closing application failed", exc);
            }
        }

        private bool NonSendedMessage()
        {
            // A draft counts as unsent when the text box has any text or the recipients list has
            // any item.
            if (!string.IsNullOrEmpty(newSMS_MessageTextBox.Text) || newSMS_RecipientsList.Items.Count > 0 )

                return true;

            return false;
        }

		private void MainForm_Resize(object sender, System.EventArgs e)
		{

			// The text columns take the width left over by the fixed columns, e.g. a 1000 px wide
			// form gives 494 px in the inbox and 364 px in the outbox.
			inbox_ListView.Columns[2].Width = this.Size.Width - 506;
			outbox_ListView.Columns[2].Width = this.Size.Width - 636;

		}

		private void notifyIcon1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
        }

		private void statusBar_ConnectionOffline_Click(object sender, System.EventArgs e)
		{
			// Going offline only calls Disconect; the menu and button follow from the
			// BackendStateChanged event.
			Backend.Disconect();
		}

		private void editMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
			// Cut, copy and delete need selected text; paste needs text on the clipboard.
			this.editCutMenuItem.Enabled = newSMS_MessageTextBox.SelectedText.Length > 0;
			this.editCopyMenuItem.Enabled = newSMS_MessageTextBox.SelectedText.Length > 0;
			this.editPasteMenuItem.Enabled = Clipboard.ContainsText( );
			this.editDelMenuItem.Enabled = newSMS_MessageTextBox.SelectedText.Length > 0;
		}

		private void helpAboutMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutBox f = new AboutBox( );
			f.ShowDialog( );
		}

		private void newContactMenuItem_Click(object sender, System.EventArgs e)
		{
			// With the integrated editor, the new contact is added to the list and saved (which gives
			// it its ID). Otherwise, creating the contact is left to whoever subscribed to
			// AddContact.
			if (UseIntegratedAddressBookEditor)
			{
			// The dialog builds the contact; it is only added and saved when the dialog returns
			// OK.
			ContactDetailForm f = new ContactDetailForm();
			if( f.ShowDialog() == DialogResult.OK )
			{
				ContactsManager.Contacts.Add( f.Contact );
				// Saving runs through the ContactsSave event set up in the constructor.
				ContactsManager.ContactsSaveBegin( );
				Log.Info("Created new contact");
			}
			}
			else
			{
				// With no subscriber nothing happens.
				if (AddContact != null)
					AddContact();
			}
		}

		private void newSMS_messageContextMenu_Opening(object sender, CancelEventArgs e)
		{
			// Same rules as the Edit menu: cut, copy and delete need a selection, and paste needs
			// clipboard text.
			this.newSMS_messageCutMenuItem.Enabled = newSMS_MessageTextBox.SelectedText.Length > 0;
			this.newSMS_messageCopyMenuItem.Enabled = newSMS_MessageTextBox.SelectedText.Length > 0;
			this.newSMS_messagePasteMenuItem.Enabled = Clipboard.ContainsText( );
			this.newSMS_messageDelMenuItem.Enabled = newSMS_MessageTextBox.SelectedText.Length > 0;
            
		}

		private void newSMS_messageCutMenuItem_Click(object sender, System.EventArgs e)
		{
			// Cut is a copy followed by replacing the selection with nothing; the item is only
			// enabled with a selection, and Clipboard.SetText rejects empty text.
			Clipboard.SetText( newSMS_MessageTextBox.SelectedText );
			newSMS_MessageTextBox.SelectedText = "";
		}

		private void newSMS_messageCopyMenuItem_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetText( newSMS_MessageTextBox.SelectedText );
		}

		private void newSMS_messagePasteMenuItem_Click(object sender, System.EventArgs e)
		{
			// Pasting into SelectedText replaces the selection, or inserts at the caret when
			// nothing is selected.
			newSMS_MessageTextBox.SelectedText = Clipboard.GetText( );
		}

		private void newSMS_messageDelMenuItem_Click(object sender, System.EventArgs e)
		{
			newSMS_MessageTextBox.SelectedText = "";
		}

		private void newToolButton_Click(object sender, System.EventArgs e)
		{
			// A non-empty draft is only cleared after confirmation; any answer other than No
			// counts as yes.
			if ( newSMS_MessageTextBox.Text != "" || newSMS_RecipientsList.Items.Count != 0  )
			{
				if( DialogResult.No != MessageBox.Show( Messages.NewMessageWarning1, Messages.NewMessageWarning2, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
				{
					// Both branches reset the same way: recipients and text cleared, first tab
					// selected, focus in the numbers box.
					RecipientsManager.Recipients.Clear( );
					newSMS_MessageTextBox.Text = "";
					tabControl.SelectedIndex = 0;
					newSMS_NumbersBox.Focus( );
				}
			}
			else
			{
				RecipientsManager.Recipients.Clear( );
				newSMS_MessageTextBox.Text = "";
				tabControl.SelectedIndex = 0;
				newSMS_NumbersBox.Focus( );
			}
		}

		/// <summary>
		/// OK refreshes the combo, sorts the contacts and saves them; any other result reloads the
		/// contacts from storage.
		/// </summary>
		private void openAddressBookMenuItem1_Click(object sender, System.EventArgs e)
		{
			AddressBookForm f = new AddressBookForm( );
			if ( f.ShowDialog( ) == DialogResult.OK )
			{
				ContactsManager_ContactChanged( );
				ContactsManager.Contacts.Sort( );
				ContactsManager.ContactsSaveBegin( );
			}
			else
			{
				ContactsManager.ContactsLoadBegin( );
			}
		}

		private void openToolButton_Click(object sender, System.EventArgs e)
		{
			if( newSMS_openFileDialog.ShowDialog() == DialogResult.OK )
			{
				OpenSMSFile( newSMS_openFileDialog.FileName );
			}
		}

		/// <summary>
		/// Replaces the current draft by the file's recipients, text and three options; any load
		/// error is not caught here.
		/// </summary>
		private void OpenSMSFile(string filename)
		{
			Log.Info( "Open SMS file begin" );

			SMSMessageFile file = SMSMessageFile.Load( filename );
			Log.Info( "SMS file loaded" );

			RecipientsManager.Recipients.Clear( );
			RecipientsManager.Recipients.AddRange( file.Recipients );
			Log.Info( "Recipients added" );

			newSMS_MessageTextBox.Text = file.Message;
			// Setting these check boxes raises their CheckedChanged handlers, which also store the
			// values in Settings.
			newSMS_ReportCheckBox.Checked = file.Report;
			newSMS_VoiceCheckBox.Checked = file.Voice;
			newSMS_ANumberCheckBox.Checked = file.ANumber;

			Log.Info( "Open SMS file finished" );
		}

		private void saveToolButton_Click(object sender, System.EventArgs e)
		{
			// Saving is refused only when both recipients and text are empty; a draft with one of
			// them is saved.
			if ( RecipientsManager.Recipients.Count == 0 && newSMS_MessageTextBox.Text.Length == 0 )
			{
				MessageBox.Show( Messages.CantSaveSMS_Text, Messages.CantSaveSMS_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				return;
			}

			if( newSMS_saveFileDialog.ShowDialog() == DialogResult.OK )
			{
				Log.Info( "Save SMS file begin" );

				// Vytvoreni souboru
				SMSMessageFile file = new SMSMessageFile( );
				file.Message = newSMS_MessageTextBox.Text;
				// The recipients are copied into the file with AddRange, so later edits to the
				// list do not change this file object.
				file.Recipients.AddRange( RecipientsManager.Recipients );
				file.Report = newSMS_ReportCheckBox.Checked;
				file.Voice = newSMS_VoiceCheckBox.Checked;
				file.ANumber = newSMS_ANumberCheckBox.Checked;

				// Ulozeni souboru
				Log.Info( "SMS file writing" );
				file.Save( newSMS_saveFileDialog.FileName );
				Log.Info( "Save SMS file finished" );
				MessageBox.Show( Messages.SMSSaved_Text, Messages.SMSSaved_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
			}
		}

		private void toolsSettingsMenuItem_Click(object sender, System.EventArgs e)
		{
			SettingsForm f = new SettingsForm( );
			f.ShowDialog( );
		}

		/// <summary>
		/// Adds the typed number; a name is attached only when a contact item (index above 0) is
		/// selected in the combo.
		/// </summary>
		private void newSMS_AddRecipientButton_Click(object sender, System.EventArgs e)
		{
			// Zjisteni jmena v combo boxu
			string name = null;
			if ( newSMS_RecipientsBox.SelectedIndex > 0 )
			{
				name = ((ContactListItem) newSMS_RecipientsBox.SelectedItem).Name;
			}
			
			// An empty numbers box adds nothing.
			if ( string.IsNullOrEmpty( newSMS_NumbersBox.Text ) )
				return;
			
			Recipient recipient = null;
			if ( string.IsNullOrEmpty( name ) )
			{
				recipient = new Recipient( newSMS_NumbersBox.Text );
			}
			else
			{
				recipient = new Recipient( name, newSMS_NumbersBox.Text );
			}
			// Adding to RecipientsManager.Recipients is what makes the recipients list redraw,
			// through its change event.
			RecipientsManager.Recipients.Add( recipient );

			// In manual mode the box is reset to the area code prefix for the next number.
			if ( newSMS_NumbersBox.DropDownStyle == ComboBoxStyle.DropDown )
				newSMS_NumbersBox.Text = Messages.AreaCode;
			newSMS_MessageTextBox.Focus( );
		}

		private void newSMS_ANumberCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Every change is written straight to Settings, so it becomes the default for the next
			// session.
			Settings.NewSMSANumber = newSMS_ANumberCheckBox.Checked;
		}

		private void newSMS_MessageTextBox_TextChanged(object sender, System.EventArgs e)
		{
			RecountSmsText();
		}

        /// <summary>
        /// Recounts after every text change: the splitter gets the text and the diacritics option,
        /// and the limits, send button and both labels follow from its results.
        /// </summary>
        private void RecountSmsText()
        {
            textSplitter.Text = newSMS_MessageTextBox.Text;
            textSplitter.RemoveDiacritics = newSMS_DiacriticsCheckBox.Checked;
            // The character count is taken from the raw text in the box.
            int charsCount = newSMS_MessageTextBox.Text.Length;

            // MaxLength stops further typing once the splitter's limit is reached.
            newSMS_MessageTextBox.MaxLength = textSplitter.MaxCharCount;

            // The send button is disabled while the splitter reports the text as too long.
            if (textSplitter.TooLong)
            {
                newSMS_SendButton.Enabled = false;
            }
            else
            {
                newSMS_SendButton.Enabled = true;
            }
            newSMS_CharsLabel.Text = string.Format(Messages.CharsLabel, charsCount, textSplitter.MaxCharCount);
            // The part count is shown against a fixed maximum of 10.
            newSMS_CountLabel.Text = string.Format(Messages.CountLabel, textSplitter.NumberOfMessages, 10);
        }

		private void newSMS_NumbersBox_Enter(object sender, System.EventArgs e)
		{
			// While the numbers box has focus, Enter clicks the add button.
			AcceptButton = newSMS_AddRecipientButton;
		}

		private void newSMS_NumbersBox_Leave(object sender, System.EventArgs e)
		{
			// Cleared on leaving, so Enter in other controls does not add a recipient.
			AcceptButton = null;
		}

		/// <summary>
		/// Index 0 puts the numbers box in manual mode; any other pick is added as a recipient at
		/// once, by its type.
		/// </summary>
		private void newSMS_RecipientsBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (pridavatPrijemce)
            {
                if (this.newSMS_RecipientsBox.SelectedIndex == 0)
                {
                    // DataSource is cleared before switching the style and text, so the box holds
                    // free text again.
                    newSMS_NumbersBox.DataSource = null;
                    newSMS_NumbersBox.DropDownStyle = ComboBoxStyle.DropDown;
                    newSMS_NumbersBox.Text = Messages.AreaCode;
                }
                else
                {
                    ContactListItem item = (ContactListItem) newSMS_RecipientsBox.SelectedItem;

                    Recipient recipient = null;
                    if (item.Type == ContactType.HandWriting)
                    {
                        recipient = new Recipient(item.Number);
                    }
                    else if (item.Type == ContactType.DistributionList)
                    {
                        // A distribution list recipient keeps its ID for expansion at send time;
                        // its name gets a "+ " prefix in the list.
                        recipient = new Recipient("+ " + item.Name, item.Id);
                    }
                    else if (item.Type == ContactType.Contact)
                    {
                        recipient = new Recipient(item.Name, item.Number);
                    }
                    RecipientsManager.Recipients.Add(recipient);
                    // Selecting the first item again turns it back into manual entry for the next
                    // pick, before the focus move closes the drop-down (under Mono at once), so
                    // the DropDownClosed re-run adds nobody a second time.
                    this.newSMS_RecipientsBox.SelectedIndex = 0;

                    newSMS_NumbersBox.DataSource = null;
                    newSMS_NumbersBox.DropDownStyle = ComboBoxStyle.DropDown;
                    newSMS_NumbersBox.Text = Messages.AreaCode;
                    newSMS_MessageTextBox.Focus();

                }
            }
            else
            { pridavatPrijemce = true; }
        }

		/// <summary>
		/// Removes the selected recipients and redraws the list once afterwards.
		/// </summary>
		private void newSMS_RemoveRecipientButton_Click(object sender, System.EventArgs e)
		{
			if( newSMS_RecipientsList.SelectedItems.Count > 0 )
			{
				Recipient[] recipients = new Recipient[ newSMS_RecipientsList.SelectedItems.Count ];
				// Copied out first, because each removal changes SelectedItems while it would be
				// walked.
				newSMS_RecipientsList.SelectedItems.CopyTo( recipients, 0 );

				// Events are off while removing, and RecipientsManager_RecipientsListChanged below
				// redraws the list once.
				ContactsManager.EventsEnabled = false;
				foreach ( Recipient recipient in recipients )
					RecipientsManager.Recipients.Remove( recipient );
				ContactsManager.EventsEnabled = true;

				RecipientsManager_RecipientsListChanged( );
			}
		}

		private void newSMS_RemoveAllRecipientsButton_Click(object sender, System.EventArgs e)
		{
			// Nothing to clear, so no question is asked.
			if ( newSMS_RecipientsList.Items.Count == 0 )
				return;
			// No is the default button; only Yes clears the list.
			if( MessageBox.Show( Messages.RemoveAllRecipients_Text, Messages.RemoveAllRecipients_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes )
				RecipientsManager.Recipients.Clear( );
		}

		private void newSMS_ReportCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stored at once as the default for the next session.
			Settings.NewSMSReport = newSMS_ReportCheckBox.Checked ;
		}

        /// <summary>
        /// Kontorla nastavenosti hodnot pro odeslání SMS a spuštení neasynchroního volání
        /// pro odeslní dlouhé SMS zprávy v režimu delivery opt
        /// </summary>
		private void newSMS_SendButton_Click(object sender, System.EventArgs e)
		{
            // All three connection settings must be filled in before any send.
            if (string.IsNullOrEmpty(Settings.ConnectionAddress) ||
                string.IsNullOrEmpty(Settings.ConnectionPassword) ||
                string.IsNullOrEmpty(Settings.ConnectionUserName))
			{
                MessageBox.Show(Messages.SendSMSEmptyConnection_Text, Messages.SendSMSEmptyConnection_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// With no recipients yet, a number typed but not added is added first, unless the box
			// holds only the area code prefix.
			if ( RecipientsManager.Recipients.Count == 0 && ! string.IsNullOrEmpty( newSMS_NumbersBox.Text ) && newSMS_NumbersBox.Text != Messages.AreaCode )
			{
                newSMS_AddRecipientButton_Click(newSMS_AddRecipientButton, System.EventArgs.Empty);
			}
			// A send needs at least one recipient and some text, checked after the automatic add
			// above.
			if ( RecipientsManager.Recipients.Count == 0 || string.IsNullOrEmpty( newSMS_MessageTextBox.Text ) )
			{
				MessageBox.Show( Messages.CantSendEmptySMS_Text, Messages.CantSendEmptySMS_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
				return;
			}

			SendSMSBegin( );
		}

		private void newSMS_VoiceCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stored at once as the default for the next session.
			Settings.NewSMSVoice = newSMS_VoiceCheckBox.Checked ;
		}

		/// <summary>
		/// Puts the old text into a new draft with an empty recipients list and switches to the new
		/// SMS page; recipients must be picked again.
		/// </summary>
		private void ResendSMS( OutboxSMSMessage sms )
		{
			Log.Info( "Resend SMS begin" );

			RecipientsManager.Recipients.Clear( );
			Log.Info( "Recipients cleared" );

			newSMS_MessageTextBox.Text = sms.Text;

			tabControl.SelectedIndex = tabControl.TabPages.IndexOf( newSMSPage );

			Log.Info( "Resend SMS begin" );
		}

        /// <summary>
        /// Start procesu odesílaní SMS zpráv
        /// </summary>
        private void SendSMSBegin()
        {
            Log.Info("Send SMS begin");
            // A stop or abort of an earlier send must not cancel this one.
            Backend.CancelSendSMS = false;
            
            // Volba zobrazeni odesilani
            if ( Settings.ShowSendDetails )
            {
                Log.Info( "Creating BackendOutputForm" );
                _backendOutputForm = new BackendOutputForm();
                _backendOutputForm.FormClosed += _backendOutputForm_FormClosed;
			}
			else
			{
                Log.Info( "Set Enabled to false on NewSMSPage" );
                SetNewSMSPageEnabled(false);
            }
            
            // Vytvoreni pole s prijemci
            List<Recipient> recipients = new List<Recipient>();
            // Manual and contact recipients become number-only recipients, and a distribution list
            // is expanded to its members' numbers, e.g. two typed numbers plus a three-member list
            // give five recipients; names are dropped.
            foreach (Recipient recipient in RecipientsManager.Recipients)
            {
                if (recipient.Type == ContactType.HandWriting || recipient.Type == ContactType.Contact)
                {
                    recipients.Add(new Recipient(recipient.Number));
                }
                else if (recipient.Type == ContactType.DistributionList)
                {
                    // A list not found by its ID comes back as null and adds nobody.
                    DistributionList list = DistributionListManager.DistributionLists[recipient.Id];
                    if (list != null)
                    {
                        foreach (DistributionListItem item in list.Numbers)
                        {
                            recipients.Add(new Recipient(item.ContactNumber.Number));
                        }
                    }
                }
            }

            // Spusteni asynchroniho odeslani zpravy
            Log.Info("Begin Invoke SendSMShandler");
            // Delegate BeginInvoke runs the send on a thread-pool thread; the control values are
            // read here on the UI thread, and the handler passed as state lets SendSMSEnd check
            // AsyncState.
            Backend.sendSMSHandler.BeginInvoke(newSMS_MessageTextBox.Text, recipients.ToArray(), newSMS_ReportCheckBox.Checked, newSMS_VoiceCheckBox.Checked, newSMS_ANumberCheckBox.Checked,newSMS_DiacriticsCheckBox.Checked,new AsyncCallback(SendSMSEnd), Backend.sendSMSHandler);

            // Nastaveni prostredi pri odesilani
            if ( Settings.ShowSendDetails )
            {
                // ShowDialog blocks here while the send runs: Abort sets the cancel flag and
                // re-enables the page, OK leaves the page disabled and shows the stop button, and
                // any other result changes nothing.
                DialogResult result = _backendOutputForm.ShowDialog();
                if ( result == DialogResult.Abort )
                {
                    Log.Info("BackendOutbutForm DialogResult.Abort");
                    StatusManager.ProcessUpdateStatus(Messages.StopSendingSMS);
                    Backend.CancelSendSMS = true;
                    SetNewSMSPageEnabled(true);
                }
                else if ( result == DialogResult.OK )
                {
                    Log.Info("BackendOutbutForm DialogResult.OK");
                    SetNewSMSPageEnabled(false);
                    this.statusBar_StopButton.Tag = "SMS";
                    this.statusBar_StopButton.Visible = true;
                }
            }
            else
            {
                SetNewSMSPageEnabled(false);
                this.statusBar_StopButton.Tag = "SMS";
                this.statusBar_StopButton.Visible = true;
            }
        }

		/// <summary>
		/// Called on the worker thread when the send ends; it takes the result and hands it to
		/// SendSMSFinished on the UI thread.
		/// </summary>
		private void SendSMSEnd(IAsyncResult result)
		{
			if ( result.IsCompleted )
			{
				if ( result.AsyncState != null )
				{
                    // The worker thread gets the application's culture, so localized texts built
                    // from here on use the app language.
                    Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
                    Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

					Log.Info( "SendSMS end" );

					// EndInvoke rethrows any exception from the send. A send that threw ends like
					// one that returned nothing, so the finish step below still runs.
					OutboxSMSMessage[] smss = null;
					try
					{
						smss = Backend.sendSMSHandler.EndInvoke( result );
					}
					catch ( Exception exc )
					{
						Log.Error( "SendSMS failed", exc );
					}
                    try
                    {
                        // The result is marshalled to the UI thread. If Invoke fails because the
                        // form handle is gone, the finish step runs directly on this thread; if
                        // the finish step itself threw on the UI thread, it is not run again.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(sendSMSFinished, new object[] { smss });
                        }
                        else
                        {
                            SendSMSFinished(smss);
                        }
                    }
                    catch
                    {
                        if (!this.InvokeRequired)
                            SendSMSFinished(smss);
                    }

				}
			}
		}

		/// <summary>
		/// Runs on the UI thread after a send: it re-enables the page, clears the draft when
		/// mazatSMSpoOdeslani is set, and adds the sent messages to the outbox.
		/// </summary>
		private void SendSMSFinished(OutboxSMSMessage[] smss)
		{
            SetNewSMSPageEnabled(true);

			Log.Info( "SendSMSFinished begin" );
			// When mazatSMSpoOdeslani is set, recipients and text are cleared; when it is not, the
			// draft stays and the flag is set again, so only one send keeps its draft.
			if ( mazatSMSpoOdeslani ) { RecipientsManager.Recipients.Clear( ); newSMS_MessageTextBox.Text = ""; }
            else mazatSMSpoOdeslani = true;

            // With details shown and no cancel, the output form is told it may close; if it is
            // already closed the field is null, and the exception this causes is ignored.
            if (Settings.ShowSendDetails && !Backend.CancelSendSMS)
            {
                try { this._backendOutputForm.CanClose(); }
                catch { }
            }
            else
            {
                SetNewSMSPageEnabled(true);
                statusBar_StopButton.Visible = false;

            }
            // The stop button is hidden on every path.
            statusBar_StopButton.Visible = false;

			// smss is null when the send threw or returned nothing; then the outbox is left as it
			// was.
			if ( smss != null )
			{
				Log.Info( "Adding new sms to OutboxMessages" );
				foreach( OutboxSMSMessage sms in smss )
				{
					MessagesManager.OutboxMessages.Add( sms );
				}
				// One save is started after all messages are added, not one per message.
				MessagesManager.MessagesOutboxSaveBegin( );

			}
		}

		private void _backendOutputForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The form is disposed and the field cleared, so the next send creates a new one.
			_backendOutputForm.Dispose( );
			_backendOutputForm = null;
            
            this.Focus();
		}

		private void SetNewSMSPageEnabled(bool val)
		{
			// Only direct children are changed; controls nested in them follow their parent's
			// Enabled state.
			foreach (Control c in newSMSPage.Controls)
			{
				c.Enabled = val;
			}
		}

        private void sendCSV_ANumberCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
			// Stored at once as the default for the next session.
			Settings.SendCSVANumber = sendCSV_ANumberCheckBox.Checked;
		}

		/// <summary>
		/// Picks a CSV file and previews its valid rows; if the dialog is cancelled, the file
		/// already named in the text box is previewed again.
		/// </summary>
		private void sendCSV_BrowseButton_Click(object sender, System.EventArgs e)
		{
            // Culture is set so the resource texts read below use the app language.
            Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
            Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

            //Popisek upozornujici na pocet dlouhych zprav
            longSMSwarming_label.Visible = false ;

            if (sendCSV_openFileDialog.ShowDialog() == DialogResult.OK)
			{
				sendCSV_FileNameTextBox.Text = sendCSV_openFileDialog.FileName;
			}
			
			if( string.IsNullOrEmpty(sendCSV_FileNameTextBox.Text) ) return;

			if( !File.Exists( sendCSV_FileNameTextBox.Text ) ) return;

			Log.Info( "Preview CSV begin" );

			// Counts valid rows only; shown in the message counter label.
			int rowCount = 0;

            int longSMScount = 0;

			sendCSV_PreviewListView.Items.Clear( );

			Log.Info( "Reading CSV begin" );
			sendCSV_PreviewListView.BeginUpdate( );

            // Holds zero-based line indexes of rejected lines.
            ArrayList badRow = new ArrayList();

			try
			{
                //Read file
                Encoding fileEncoding = Encoding.Default;
                // The file is split on CRLF or LF line ends, so no carriage return stays at the end
                // of a message text. The detected encoding is returned through the ref parameter.
                string[] lines = Helper.ReadFileContent(sendCSV_FileNameTextBox.Text, ref fileEncoding, Encoding.Default).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
				// fileEncoding holds the encoding ReadFileContent detected, returned through its
				// ref parameter.
				Log.InfoFormat("File encoding is {0}", fileEncoding.WebName);
				
                for (int i = 0; i < lines.Length; i++)
				{
					string lineToValidate = lines[i];
					string line = lineToValidate;
					// The UTF-8 copy is only used for the isItCorrectLine check; the rows
					// themselves are split from the text as read.
					if (fileEncoding != Encoding.UTF8)
						line = Helper.ConvertEncoding(line, fileEncoding, Encoding.UTF8);
					// Splits at the first semicolon only, so the text may contain more, e.g.
					// "123;a;b" gives "123" and "a;b".
					string[] items = lineToValidate.Split( new char[]{ ';' }, 2 );
					
					// A line without a semicolon is rejected only when isItCorrectLine fails
					// (which also clears the file name); otherwise it is skipped without counting.
					if( items.Length != 2 )
					{
                        if (!Helper.isItCorrectLine(line))
						{
							sendCSV_FileNameTextBox.Text = "";
                            badRow.Add(i);
						}
						continue;
					}
					
					// The number must pass isItOnlyNumbers and the text must be 1 to 1000
					// characters long.
					if( !Helper.isItOnlyNumbers(items[ 0 ]) || items[ 1 ].Length < 1 || items[ 1 ].Length > 1000 )
					{
                        badRow.Add(i);
						continue;
                    }

					ListViewItem item = new ListViewItem();
					item.Text = items[ 0 ];
					item.SubItems.Add( items[ 1 ] );
                    // One SMS holds 160 characters; the text no longer carries the line end.
                    if (items[1].Length > 160) {
                        // Only counted for the warning; long rows are still previewed.
                        longSMScount++;
                    }
					sendCSV_PreviewListView.Items.Add( item );
					rowCount++;
				}
			}
			catch ( IOException exc )
			{
                // On a read error the message is shown and the method returns; finally still ends
                // the list update, and the labels are not updated.
                MessageBox.Show( Messages.PreviewCSVError_Text + exc.Message , Messages.PreviewCSVError_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                return;
			}
			finally
			{
				Log.Info( "Reading CSV begin" );
				sendCSV_PreviewListView.EndUpdate( );
            }

            // Up to 100 rejected lines are listed one-based and joined by commas, e.g. indexes 0
            // and 4 give "1,5"; the title shows the full count.
            if (badRow.Count != 0)
            {
                string badRows = "";
                int sum = 0;
                foreach (int i in badRow)
                {
                    sum++;
                    badRows = badRows + Convert.ToString(i + 1) + ",";
                    if (sum == 100)
                        break;
                }
                // Removes the trailing comma left by the loop.
                badRows = badRows.Remove(badRows.Length - 1);

                // Clearing the file name means the rejected file is not kept in the box.
                sendCSV_FileNameTextBox.Text = "";

                // The resource keeps "\n" as two characters, which are replaced by real line
                // breaks here.
                MessageBox.Show(string.Format(Messages.BadRowMessage1.Replace("\\n", System.Environment.NewLine),badRows), String.Format(Messages.BadRowMessage2, badRow.Count));
            }
            else if (sendCSV_PreviewListView.Items.Count == 0)
            {
                sendCSV_FileNameTextBox.Text = "";
                MessageBox.Show(Messages.NoCorrectRow, Messages.FileCouldntBeSent);

            }
            if (longSMScount != 0) {
                // The resource text is a format string that takes the number of long rows.
                longSMSwarming_label.Text = String.Format(Resources.GetString("longSMSwarming_label.Text"), longSMScount);
                longSMSwarming_label.Visible = true;
            }
            // The counter label text is always updated, but it is only made visible when at least
            // one row is valid.
            CSVmessageCounter_label.Text = Resources.GetString("CSVmessageCounter_label.Text") + Convert.ToString(rowCount);
            if (rowCount != 0)
            {
                CSVmessageCounter_label.Visible = true;
            }

            Log.Info("Preview CSV finished");

        }

		private void sendCSV_PreviewButton_Click(object sender, System.EventArgs e)
		{
			
		}

		private void sendCSV_ReportCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stored at once as the default for the next session.
			Settings.SendCSVReport = sendCSV_ReportCheckBox.Checked ;
		}

		private void sendCSV_SendRandomCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stored at once as the default for the next session.
			Settings.SendCSVRandom = sendCSV_SendRandomCheckBox.Checked ;
		}
	}
}
