namespace Calmera.Aweg.Client
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using System.Web;
    using System.Threading;
    using System.Security.Permissions;
    public partial class MainForm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.imageList_TabControl = new System.Windows.Forms.ImageList(this.components);
            this.toolMenu = new System.Windows.Forms.ToolStrip();
            this.newToolButton = new System.Windows.Forms.ToolStripButton();
            this.openToolButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tsbContactList = new System.Windows.Forms.ToolStripButton();
            this.tsbDistributionList = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAll_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteSelected_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveSelected_toolStripButton = new System.Windows.Forms.ToolStripButton();
            this.oznacitVse_inbox = new System.Windows.Forms.ToolStripButton();
            this.OdstranitOznacene_inbox = new System.Windows.Forms.ToolStripButton();
            this.ulozitOznacene_inbox = new System.Windows.Forms.ToolStripButton();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.smsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smsNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smsOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smsSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.smsCloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editDelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addressBookMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAddressBookMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newContactMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dlStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.dlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpContentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.statusBar_Text = new System.Windows.Forms.ToolStripStatusLabel();
            this.redirect_toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBar_Progress = new System.Windows.Forms.ToolStripProgressBar();
            this.statusBar_Number = new System.Windows.Forms.ToolStripStatusLabel();
            this.Connecting_toolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.online_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offline_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connecting_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList_icons = new System.Windows.Forms.ImageList(this.components);
            this.inbox_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.inbox_openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inbox_replyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inbox_resendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.save_btn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.inbox_deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inbox_deleteAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outbox_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.outbox_openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outbox_resendMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.outbox_checkAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outbox_invertMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.outbox_deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outbox_deleteAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIcon_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zobrazit_notifyIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.novaSMS_notifyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.prijateSMS_notifyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.odeslaneSMS_notifyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SMSzeSouboru_notifyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ukoncit_notifyIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCSV_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.newSMS_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.newSMS_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.newSMS_messageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newSMS_messageCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSMS_messageCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSMS_messagePasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSMS_messageDelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl = new Calmera.Aweg.Client.NewTabControl();
            this.newSMSPage = new System.Windows.Forms.TabPage();
            this.newSMS_DiacriticsCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.newSMS_CountLabel = new System.Windows.Forms.Label();
            this.newSMS_ANumberCheckBox = new System.Windows.Forms.CheckBox();
            this.newSMS_VoiceCheckBox = new System.Windows.Forms.CheckBox();
            this.newSMS_CharsLabel = new System.Windows.Forms.Label();
            this.newSMS_MessageLabel = new System.Windows.Forms.Label();
            this.newSMS_RemoveRecipientButton = new System.Windows.Forms.Button();
            this.newSMS_RemoveAllRecipientsButton = new System.Windows.Forms.Button();
            this.newSMS_AddRecipientButton = new System.Windows.Forms.Button();
            this.newSMS_ReportCheckBox = new System.Windows.Forms.CheckBox();
            this.newSMS_RecipientsList = new System.Windows.Forms.ListBox();
            this.newSMS_SendButton = new System.Windows.Forms.Button();
            this.newSMS_NumbersBox = new System.Windows.Forms.ComboBox();
            this.newSMS_RecipientsBox = new System.Windows.Forms.ComboBox();
            this.newSMS_MessageTextBox = new System.Windows.Forms.TextBox();
            this.newSMS_PrecipientsLabel = new System.Windows.Forms.Label();
            this.inboxPage = new System.Windows.Forms.TabPage();
            this.inbox_ListView = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.outboxPage = new System.Windows.Forms.TabPage();
            this.outbox_ListView = new System.Windows.Forms.ListView();
            this.outbox_ListViewIconHeader = new System.Windows.Forms.ColumnHeader();
            this.outbox_ListViewRecipientHeader = new System.Windows.Forms.ColumnHeader();
            this.outbox_ListViewTextHeader = new System.Windows.Forms.ColumnHeader();
            this.outbox_ListViewSendedDateHeader = new System.Windows.Forms.ColumnHeader();
            this.outbox_ListViewSendedCountHeader = new System.Windows.Forms.ColumnHeader();
            this.outbox_ListViewDeliveredDateHeader = new System.Windows.Forms.ColumnHeader();
            this.outbox_ListViewDeliveredCountHeader = new System.Windows.Forms.ColumnHeader();
            this.sendCSVPage = new System.Windows.Forms.TabPage();
            this.sendCSV_DiacriticsCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.longSMSwarming_label = new System.Windows.Forms.Label();
            this.CSVmessageCounter_label = new System.Windows.Forms.Label();
            this.CSVpreview_label = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.sendCSV_SendRandomCheckBox = new System.Windows.Forms.CheckBox();
            this.sendCSV_PreviewListView = new System.Windows.Forms.ListView();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.sendCSV_ANumberCheckBox = new System.Windows.Forms.CheckBox();
            this.sendCSV_VoiceCheckBox = new System.Windows.Forms.CheckBox();
            this.sendCSV_ReportCheckBox = new System.Windows.Forms.CheckBox();
            this.sendCSV_SendButton = new System.Windows.Forms.Button();
            this.sendCSV_BrowseButton = new System.Windows.Forms.Button();
            this.sendCSV_FileNameLabel = new System.Windows.Forms.Label();
            this.sendCSV_FileNameTextBox = new System.Windows.Forms.TextBox();
            this.toolsImport2_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolsImport3_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolsExport3_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.toolMenu.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.inbox_contextMenu.SuspendLayout();
            this.outbox_contextMenu.SuspendLayout();
            this.notifyIcon_contextMenuStrip.SuspendLayout();
            this.newSMS_messageContextMenu.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.newSMSPage.SuspendLayout();
            this.inboxPage.SuspendLayout();
            this.outboxPage.SuspendLayout();
            this.sendCSVPage.SuspendLayout();
            this.SuspendLayout();
            // imageList_TabControl
            this.imageList_TabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_TabControl.ImageStream")));
            this.imageList_TabControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_TabControl.Images.SetKeyName(0, "Inbox");
            this.imageList_TabControl.Images.SetKeyName(1, "newsms");
            // toolMenu
            resources.ApplyResources(this.toolMenu, "toolMenu");
            this.toolMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.helpProvider1.SetHelpKeyword(this.toolMenu, ((string)(resources.GetObject("toolMenu.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.toolMenu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("toolMenu.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.toolMenu, resources.GetString("toolMenu.HelpString"));
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolButton,
            this.openToolButton,
            this.saveToolButton,
            this.toolStripButton1,
            this.tsbContactList,
            this.tsbDistributionList,
            this.toolStripSeparator1,
            this.selectAll_toolStripButton,
            this.deleteSelected_toolStripButton,
            this.saveSelected_toolStripButton,
            this.oznacitVse_inbox,
            this.OdstranitOznacene_inbox,
            this.ulozitOznacene_inbox});
            this.toolMenu.Name = "toolMenu";
            this.helpProvider1.SetShowHelp(this.toolMenu, ((bool)(resources.GetObject("toolMenu.ShowHelp"))));
            this.toolTip1.SetToolTip(this.toolMenu, resources.GetString("toolMenu.ToolTip"));
            // newToolButton
            resources.ApplyResources(this.newToolButton, "newToolButton");
            this.newToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolButton.Name = "newToolButton";
            this.newToolButton.Click += new System.EventHandler(this.newToolButton_Click);
            // openToolButton
            resources.ApplyResources(this.openToolButton, "openToolButton");
            this.openToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolButton.Name = "openToolButton";
            this.openToolButton.Click += new System.EventHandler(this.openToolButton_Click);
            // saveToolButton
            resources.ApplyResources(this.saveToolButton, "saveToolButton");
            this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolButton.Name = "saveToolButton";
            this.saveToolButton.Click += new System.EventHandler(this.saveToolButton_Click);
            // toolStripButton1
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // tsbContactList
            resources.ApplyResources(this.tsbContactList, "tsbContactList");
            this.tsbContactList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbContactList.Name = "tsbContactList";
            this.tsbContactList.Click += new System.EventHandler(this.openAddressBookMenuItem1_Click);
            // tsbDistributionList
            resources.ApplyResources(this.tsbDistributionList, "tsbDistributionList");
            this.tsbDistributionList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDistributionList.Name = "tsbDistributionList";
            this.tsbDistributionList.Click += new System.EventHandler(this.dlStripMenuItem_Click);
            // toolStripSeparator1
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(57, 0, 0, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // selectAll_toolStripButton
            resources.ApplyResources(this.selectAll_toolStripButton, "selectAll_toolStripButton");
            this.selectAll_toolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectAll_toolStripButton.Name = "selectAll_toolStripButton";
            this.selectAll_toolStripButton.Click += new System.EventHandler(this.selectAll_toolStripButton_Click);
            // deleteSelected_toolStripButton
            resources.ApplyResources(this.deleteSelected_toolStripButton, "deleteSelected_toolStripButton");
            this.deleteSelected_toolStripButton.Name = "deleteSelected_toolStripButton";
            this.deleteSelected_toolStripButton.Click += new System.EventHandler(this.deleteSelected_toolStripButton_Click);
            // saveSelected_toolStripButton
            resources.ApplyResources(this.saveSelected_toolStripButton, "saveSelected_toolStripButton");
            this.saveSelected_toolStripButton.Name = "saveSelected_toolStripButton";
            this.saveSelected_toolStripButton.Click += new System.EventHandler(this.saveSelected_toolStripButton_Click);
            // oznacitVse_inbox
            resources.ApplyResources(this.oznacitVse_inbox, "oznacitVse_inbox");
            this.oznacitVse_inbox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.oznacitVse_inbox.Name = "oznacitVse_inbox";
            this.oznacitVse_inbox.Click += new System.EventHandler(this.oznacitVse_inbox_Click);
            // OdstranitOznacene_inbox
            resources.ApplyResources(this.OdstranitOznacene_inbox, "OdstranitOznacene_inbox");
            this.OdstranitOznacene_inbox.Name = "OdstranitOznacene_inbox";
            this.OdstranitOznacene_inbox.Click += new System.EventHandler(this.OdstranitOznacene_inbox_Click);
            // ulozitOznacene_inbox
            resources.ApplyResources(this.ulozitOznacene_inbox, "ulozitOznacene_inbox");
            this.ulozitOznacene_inbox.Name = "ulozitOznacene_inbox";
            this.ulozitOznacene_inbox.Click += new System.EventHandler(this.save_btn_Click);
            // mainMenu
            resources.ApplyResources(this.mainMenu, "mainMenu");
            this.helpProvider1.SetHelpKeyword(this.mainMenu, ((string)(resources.GetObject("mainMenu.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.mainMenu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("mainMenu.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.mainMenu, resources.GetString("mainMenu.HelpString"));
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smsMenuItem,
            this.editMenuItem,
            this.addressBookMenuItem,
            this.dlToolStripMenuItem,
            this.helpMenuItem});
            this.mainMenu.Name = "mainMenu";
            this.helpProvider1.SetShowHelp(this.mainMenu, ((bool)(resources.GetObject("mainMenu.ShowHelp"))));
            this.toolTip1.SetToolTip(this.mainMenu, resources.GetString("mainMenu.ToolTip"));
            // smsMenuItem
            resources.ApplyResources(this.smsMenuItem, "smsMenuItem");
            this.smsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smsNewMenuItem,
            this.smsOpenMenuItem,
            this.smsSaveMenuItem,
            this.toolStripSeparator4,
            this.toolsSettingsMenuItem,
            this.toolStripMenuItem1,
            this.smsCloseMenuItem});
            this.smsMenuItem.Name = "smsMenuItem";
            // smsNewMenuItem
            resources.ApplyResources(this.smsNewMenuItem, "smsNewMenuItem");
            this.smsNewMenuItem.Name = "smsNewMenuItem";
            this.smsNewMenuItem.Click += new System.EventHandler(this.newToolButton_Click);
            // smsOpenMenuItem
            resources.ApplyResources(this.smsOpenMenuItem, "smsOpenMenuItem");
            this.smsOpenMenuItem.Name = "smsOpenMenuItem";
            this.smsOpenMenuItem.Click += new System.EventHandler(this.openToolButton_Click);
            // smsSaveMenuItem
            resources.ApplyResources(this.smsSaveMenuItem, "smsSaveMenuItem");
            this.smsSaveMenuItem.Name = "smsSaveMenuItem";
            this.smsSaveMenuItem.Click += new System.EventHandler(this.saveToolButton_Click);
            // toolStripSeparator4
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // toolsSettingsMenuItem
            resources.ApplyResources(this.toolsSettingsMenuItem, "toolsSettingsMenuItem");
            this.toolsSettingsMenuItem.Name = "toolsSettingsMenuItem";
            this.toolsSettingsMenuItem.Click += new System.EventHandler(this.toolsSettingsMenuItem_Click_1);
            // toolStripMenuItem1
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            // smsCloseMenuItem
            resources.ApplyResources(this.smsCloseMenuItem, "smsCloseMenuItem");
            this.smsCloseMenuItem.Name = "smsCloseMenuItem";
            this.smsCloseMenuItem.Click += new System.EventHandler(this.smsCloseMenuItem_Click);
            // editMenuItem
            resources.ApplyResources(this.editMenuItem, "editMenuItem");
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editCutMenuItem,
            this.editCopyMenuItem,
            this.editPasteMenuItem,
            this.editDelMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.DropDownOpening += new System.EventHandler(this.editMenuItem_DropDownOpening);
            // editCutMenuItem
            resources.ApplyResources(this.editCutMenuItem, "editCutMenuItem");
            this.editCutMenuItem.Name = "editCutMenuItem";
            this.editCutMenuItem.Click += new System.EventHandler(this.newSMS_messageCutMenuItem_Click);
            // editCopyMenuItem
            resources.ApplyResources(this.editCopyMenuItem, "editCopyMenuItem");
            this.editCopyMenuItem.Name = "editCopyMenuItem";
            this.editCopyMenuItem.Click += new System.EventHandler(this.newSMS_messageCopyMenuItem_Click);
            // editPasteMenuItem
            resources.ApplyResources(this.editPasteMenuItem, "editPasteMenuItem");
            this.editPasteMenuItem.Name = "editPasteMenuItem";
            this.editPasteMenuItem.Click += new System.EventHandler(this.newSMS_messagePasteMenuItem_Click);
            // editDelMenuItem
            resources.ApplyResources(this.editDelMenuItem, "editDelMenuItem");
            this.editDelMenuItem.Name = "editDelMenuItem";
            this.editDelMenuItem.Click += new System.EventHandler(this.newSMS_messageDelMenuItem_Click);
            // addressBookMenuItem
            resources.ApplyResources(this.addressBookMenuItem, "addressBookMenuItem");
            this.addressBookMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openAddressBookMenuItem1,
            this.newContactMenuItem,
            this.dlStripMenuItem,
            this.toolStripSeparator5,
            this.toolStripMenuItem2,
            this.toolStripMenuItem9});
            this.addressBookMenuItem.Name = "addressBookMenuItem";
            // openAddressBookMenuItem1
            resources.ApplyResources(this.openAddressBookMenuItem1, "openAddressBookMenuItem1");
            this.openAddressBookMenuItem1.Name = "openAddressBookMenuItem1";
            this.openAddressBookMenuItem1.Click += new System.EventHandler(this.openAddressBookMenuItem1_Click);
            // newContactMenuItem
            resources.ApplyResources(this.newContactMenuItem, "newContactMenuItem");
            this.newContactMenuItem.Name = "newContactMenuItem";
            this.newContactMenuItem.Click += new System.EventHandler(this.newContactMenuItem_Click);
            // dlStripMenuItem
            resources.ApplyResources(this.dlStripMenuItem, "dlStripMenuItem");
            this.dlStripMenuItem.Name = "dlStripMenuItem";
            this.dlStripMenuItem.Click += new System.EventHandler(this.dlStripMenuItem_Click);
            // toolStripSeparator5
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // toolStripMenuItem2
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // toolStripMenuItem5
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // toolStripMenuItem6
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // toolStripMenuItem9
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10});
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            // toolStripMenuItem10
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // dlToolStripMenuItem
            resources.ApplyResources(this.dlToolStripMenuItem, "dlToolStripMenuItem");
            this.dlToolStripMenuItem.Name = "dlToolStripMenuItem";
            // helpMenuItem
            resources.ApplyResources(this.helpMenuItem, "helpMenuItem");
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpContentMenuItem,
            this.helpAboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            // helpContentMenuItem
            resources.ApplyResources(this.helpContentMenuItem, "helpContentMenuItem");
            this.helpContentMenuItem.Name = "helpContentMenuItem";
            this.helpContentMenuItem.Click += new System.EventHandler(this.helpContentMenuItem_Click);
            // helpAboutMenuItem
            resources.ApplyResources(this.helpAboutMenuItem, "helpAboutMenuItem");
            this.helpAboutMenuItem.Name = "helpAboutMenuItem";
            this.helpAboutMenuItem.Click += new System.EventHandler(this.helpAboutMenuItem_Click);
            // statusBar
            resources.ApplyResources(this.statusBar, "statusBar");
            this.helpProvider1.SetHelpKeyword(this.statusBar, ((string)(resources.GetObject("statusBar.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.statusBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("statusBar.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.statusBar, resources.GetString("statusBar.HelpString"));
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBar_Text,
            this.redirect_toolStripStatusLabel,
            this.statusBar_Progress,
            this.statusBar_Number,
            this.Connecting_toolStripSplitButton});
            this.statusBar.Name = "statusBar";
            this.statusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.helpProvider1.SetShowHelp(this.statusBar, ((bool)(resources.GetObject("statusBar.ShowHelp"))));
            this.statusBar.SizingGrip = false;
            this.toolTip1.SetToolTip(this.statusBar, resources.GetString("statusBar.ToolTip"));
            // statusBar_Text
            resources.ApplyResources(this.statusBar_Text, "statusBar_Text");
            this.statusBar_Text.Name = "statusBar_Text";
            this.statusBar_Text.Spring = true;
            // redirect_toolStripStatusLabel
            resources.ApplyResources(this.redirect_toolStripStatusLabel, "redirect_toolStripStatusLabel");
            this.redirect_toolStripStatusLabel.ForeColor = System.Drawing.Color.Red;
            this.redirect_toolStripStatusLabel.Name = "redirect_toolStripStatusLabel";
            // statusBar_Progress
            resources.ApplyResources(this.statusBar_Progress, "statusBar_Progress");
            this.statusBar_Progress.Name = "statusBar_Progress";
            // statusBar_Number
            resources.ApplyResources(this.statusBar_Number, "statusBar_Number");
            this.statusBar_Number.Name = "statusBar_Number";
            // Connecting_toolStripSplitButton
            resources.ApplyResources(this.Connecting_toolStripSplitButton, "Connecting_toolStripSplitButton");
            this.Connecting_toolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.online_toolStripMenuItem,
            this.offline_toolStripMenuItem,
            this.connecting_toolStripMenuItem});
            this.Connecting_toolStripSplitButton.Name = "Connecting_toolStripSplitButton";
            this.Connecting_toolStripSplitButton.ButtonClick += new System.EventHandler(this.Connecting_toolStripSplitButton_ButtonClick);
            // online_toolStripMenuItem
            resources.ApplyResources(this.online_toolStripMenuItem, "online_toolStripMenuItem");
            this.online_toolStripMenuItem.Name = "online_toolStripMenuItem";
            this.online_toolStripMenuItem.Click += new System.EventHandler(this.online_toolStripMenuItem_Click);
            // offline_toolStripMenuItem
            resources.ApplyResources(this.offline_toolStripMenuItem, "offline_toolStripMenuItem");
            this.offline_toolStripMenuItem.Name = "offline_toolStripMenuItem";
            this.offline_toolStripMenuItem.Click += new System.EventHandler(this.offline_toolStripMenuItem_Click);
            // connecting_toolStripMenuItem
            resources.ApplyResources(this.connecting_toolStripMenuItem, "connecting_toolStripMenuItem");
            this.connecting_toolStripMenuItem.Name = "connecting_toolStripMenuItem";
            // imageList_icons
            this.imageList_icons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_icons.ImageStream")));
            this.imageList_icons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_icons.Images.SetKeyName(0, "newMessage");
            this.imageList_icons.Images.SetKeyName(1, "readMessage");
            this.imageList_icons.Images.SetKeyName(2, "newMessagePack");
            this.imageList_icons.Images.SetKeyName(3, "readMessagePack");
            // inbox_contextMenu
            resources.ApplyResources(this.inbox_contextMenu, "inbox_contextMenu");
            this.helpProvider1.SetHelpKeyword(this.inbox_contextMenu, ((string)(resources.GetObject("inbox_contextMenu.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.inbox_contextMenu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("inbox_contextMenu.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.inbox_contextMenu, resources.GetString("inbox_contextMenu.HelpString"));
            this.inbox_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inbox_openMenuItem,
            this.inbox_replyMenuItem,
            this.inbox_resendMenuItem,
            this.save_btn,
            this.toolStripMenuItem4,
            this.inbox_deleteMenuItem,
            this.inbox_deleteAllMenuItem});
            this.inbox_contextMenu.Name = "inbox_contextMenu";
            this.helpProvider1.SetShowHelp(this.inbox_contextMenu, ((bool)(resources.GetObject("inbox_contextMenu.ShowHelp"))));
            this.toolTip1.SetToolTip(this.inbox_contextMenu, resources.GetString("inbox_contextMenu.ToolTip"));
            this.inbox_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.inbox_contextMenu_Opening);
            // inbox_openMenuItem
            resources.ApplyResources(this.inbox_openMenuItem, "inbox_openMenuItem");
            this.inbox_openMenuItem.Name = "inbox_openMenuItem";
            this.inbox_openMenuItem.Click += new System.EventHandler(this.inbox_openMenuItem_Click);
            // inbox_replyMenuItem
            resources.ApplyResources(this.inbox_replyMenuItem, "inbox_replyMenuItem");
            this.inbox_replyMenuItem.Name = "inbox_replyMenuItem";
            this.inbox_replyMenuItem.Click += new System.EventHandler(this.inbox_replyMenuItem_Click);
            // inbox_resendMenuItem
            resources.ApplyResources(this.inbox_resendMenuItem, "inbox_resendMenuItem");
            this.inbox_resendMenuItem.Name = "inbox_resendMenuItem";
            this.inbox_resendMenuItem.Click += new System.EventHandler(this.inbox_resendMenuItem_Click);
            // save_btn
            resources.ApplyResources(this.save_btn, "save_btn");
            this.save_btn.Name = "save_btn";
            this.save_btn.Click += new System.EventHandler(this.save_btn_Click);
            // toolStripMenuItem4
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            // inbox_deleteMenuItem
            resources.ApplyResources(this.inbox_deleteMenuItem, "inbox_deleteMenuItem");
            this.inbox_deleteMenuItem.Name = "inbox_deleteMenuItem";
            this.inbox_deleteMenuItem.Click += new System.EventHandler(this.inbox_deleteMenuItem_Click);
            // inbox_deleteAllMenuItem
            resources.ApplyResources(this.inbox_deleteAllMenuItem, "inbox_deleteAllMenuItem");
            this.inbox_deleteAllMenuItem.Name = "inbox_deleteAllMenuItem";
            this.inbox_deleteAllMenuItem.Click += new System.EventHandler(this.inbox_deleteAllMenuItem_Click);
            // outbox_contextMenu
            resources.ApplyResources(this.outbox_contextMenu, "outbox_contextMenu");
            this.helpProvider1.SetHelpKeyword(this.outbox_contextMenu, ((string)(resources.GetObject("outbox_contextMenu.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.outbox_contextMenu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("outbox_contextMenu.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.outbox_contextMenu, resources.GetString("outbox_contextMenu.HelpString"));
            this.outbox_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outbox_openMenuItem,
            this.outbox_resendMenuItem,
            this.toolStripMenuItem7,
            this.outbox_checkAllMenuItem,
            this.outbox_invertMenuItem,
            this.toolStripMenuItem8,
            this.outbox_deleteMenuItem,
            this.outbox_deleteAllMenuItem});
            this.outbox_contextMenu.Name = "outbox_contextMenu";
            this.helpProvider1.SetShowHelp(this.outbox_contextMenu, ((bool)(resources.GetObject("outbox_contextMenu.ShowHelp"))));
            this.toolTip1.SetToolTip(this.outbox_contextMenu, resources.GetString("outbox_contextMenu.ToolTip"));
            this.outbox_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.outbox_contextMenu_Opening);
            // outbox_openMenuItem
            resources.ApplyResources(this.outbox_openMenuItem, "outbox_openMenuItem");
            this.outbox_openMenuItem.Name = "outbox_openMenuItem";
            this.outbox_openMenuItem.Click += new System.EventHandler(this.outbox_ListView_DoubleClick);
            // outbox_resendMenuItem
            resources.ApplyResources(this.outbox_resendMenuItem, "outbox_resendMenuItem");
            this.outbox_resendMenuItem.Name = "outbox_resendMenuItem";
            this.outbox_resendMenuItem.Click += new System.EventHandler(this.outbox_resendMenuItem_Click);
            // toolStripMenuItem7
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            // outbox_checkAllMenuItem
            resources.ApplyResources(this.outbox_checkAllMenuItem, "outbox_checkAllMenuItem");
            this.outbox_checkAllMenuItem.Name = "outbox_checkAllMenuItem";
            this.outbox_checkAllMenuItem.Click += new System.EventHandler(this.outbox_checkAllMenuItem_Click);
            // outbox_invertMenuItem
            resources.ApplyResources(this.outbox_invertMenuItem, "outbox_invertMenuItem");
            this.outbox_invertMenuItem.Name = "outbox_invertMenuItem";
            this.outbox_invertMenuItem.Click += new System.EventHandler(this.outbox_invertMenuItem_Click);
            // toolStripMenuItem8
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            // outbox_deleteMenuItem
            resources.ApplyResources(this.outbox_deleteMenuItem, "outbox_deleteMenuItem");
            this.outbox_deleteMenuItem.Name = "outbox_deleteMenuItem";
            this.outbox_deleteMenuItem.Click += new System.EventHandler(this.outbox_deleteMenuItem_Click);
            // outbox_deleteAllMenuItem
            resources.ApplyResources(this.outbox_deleteAllMenuItem, "outbox_deleteAllMenuItem");
            this.outbox_deleteAllMenuItem.Name = "outbox_deleteAllMenuItem";
            this.outbox_deleteAllMenuItem.Click += new System.EventHandler(this.outbox_deleteAllMenuItem_Click);
            // notifyIcon1
            resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
            this.notifyIcon1.ContextMenuStrip = this.notifyIcon_contextMenuStrip;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // notifyIcon_contextMenuStrip
            resources.ApplyResources(this.notifyIcon_contextMenuStrip, "notifyIcon_contextMenuStrip");
            this.helpProvider1.SetHelpKeyword(this.notifyIcon_contextMenuStrip, ((string)(resources.GetObject("notifyIcon_contextMenuStrip.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.notifyIcon_contextMenuStrip, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("notifyIcon_contextMenuStrip.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.notifyIcon_contextMenuStrip, resources.GetString("notifyIcon_contextMenuStrip.HelpString"));
            this.notifyIcon_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zobrazit_notifyIcon,
            this.toolStripSeparator3,
            this.novaSMS_notifyMenu,
            this.prijateSMS_notifyMenu,
            this.odeslaneSMS_notifyMenu,
            this.SMSzeSouboru_notifyMenu,
            this.toolStripSeparator2,
            this.ukoncit_notifyIcon});
            this.notifyIcon_contextMenuStrip.Name = "notifyIcon_contextMenuStrip";
            this.helpProvider1.SetShowHelp(this.notifyIcon_contextMenuStrip, ((bool)(resources.GetObject("notifyIcon_contextMenuStrip.ShowHelp"))));
            this.toolTip1.SetToolTip(this.notifyIcon_contextMenuStrip, resources.GetString("notifyIcon_contextMenuStrip.ToolTip"));
            // zobrazit_notifyIcon
            resources.ApplyResources(this.zobrazit_notifyIcon, "zobrazit_notifyIcon");
            this.zobrazit_notifyIcon.Name = "zobrazit_notifyIcon";
            this.zobrazit_notifyIcon.Click += new System.EventHandler(this.zobrazit_notifyIcon_Click);
            // toolStripSeparator3
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // novaSMS_notifyMenu
            resources.ApplyResources(this.novaSMS_notifyMenu, "novaSMS_notifyMenu");
            this.novaSMS_notifyMenu.Name = "novaSMS_notifyMenu";
            this.novaSMS_notifyMenu.Click += new System.EventHandler(this.novaSMS_notifyMenu_Click);
            // prijateSMS_notifyMenu
            resources.ApplyResources(this.prijateSMS_notifyMenu, "prijateSMS_notifyMenu");
            this.prijateSMS_notifyMenu.Name = "prijateSMS_notifyMenu";
            this.prijateSMS_notifyMenu.Click += new System.EventHandler(this.prijateSMS_notifyMenu_Click);
            // odeslaneSMS_notifyMenu
            resources.ApplyResources(this.odeslaneSMS_notifyMenu, "odeslaneSMS_notifyMenu");
            this.odeslaneSMS_notifyMenu.Name = "odeslaneSMS_notifyMenu";
            this.odeslaneSMS_notifyMenu.Click += new System.EventHandler(this.odeslaneSMS_notifyMenu_Click);
            // SMSzeSouboru_notifyMenu
            resources.ApplyResources(this.SMSzeSouboru_notifyMenu, "SMSzeSouboru_notifyMenu");
            this.SMSzeSouboru_notifyMenu.Name = "SMSzeSouboru_notifyMenu";
            this.SMSzeSouboru_notifyMenu.Click += new System.EventHandler(this.SMSzeSouboru_notifyMenu_Click);
            // toolStripSeparator2
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // ukoncit_notifyIcon
            resources.ApplyResources(this.ukoncit_notifyIcon, "ukoncit_notifyIcon");
            this.ukoncit_notifyIcon.Name = "ukoncit_notifyIcon";
            this.ukoncit_notifyIcon.Click += new System.EventHandler(this.ukoncit_notifyIcon_Click);
            // sendCSV_openFileDialog
            this.sendCSV_openFileDialog.DefaultExt = "*.csv";
            resources.ApplyResources(this.sendCSV_openFileDialog, "sendCSV_openFileDialog");
            this.sendCSV_openFileDialog.ReadOnlyChecked = true;
            // newSMS_openFileDialog
            this.newSMS_openFileDialog.DefaultExt = "*.mcsm";
            resources.ApplyResources(this.newSMS_openFileDialog, "newSMS_openFileDialog");
            // newSMS_saveFileDialog
            this.newSMS_saveFileDialog.DefaultExt = "*.mcsm";
            resources.ApplyResources(this.newSMS_saveFileDialog, "newSMS_saveFileDialog");
            // newSMS_messageContextMenu
            resources.ApplyResources(this.newSMS_messageContextMenu, "newSMS_messageContextMenu");
            this.helpProvider1.SetHelpKeyword(this.newSMS_messageContextMenu, ((string)(resources.GetObject("newSMS_messageContextMenu.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_messageContextMenu, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_messageContextMenu.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_messageContextMenu, resources.GetString("newSMS_messageContextMenu.HelpString"));
            this.newSMS_messageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSMS_messageCutMenuItem,
            this.newSMS_messageCopyMenuItem,
            this.newSMS_messagePasteMenuItem,
            this.newSMS_messageDelMenuItem});
            this.newSMS_messageContextMenu.Name = "newSMS_messageContextMenu";
            this.helpProvider1.SetShowHelp(this.newSMS_messageContextMenu, ((bool)(resources.GetObject("newSMS_messageContextMenu.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_messageContextMenu, resources.GetString("newSMS_messageContextMenu.ToolTip"));
            this.newSMS_messageContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.newSMS_messageContextMenu_Opening);
            // newSMS_messageCutMenuItem
            resources.ApplyResources(this.newSMS_messageCutMenuItem, "newSMS_messageCutMenuItem");
            this.newSMS_messageCutMenuItem.Name = "newSMS_messageCutMenuItem";
            this.newSMS_messageCutMenuItem.Click += new System.EventHandler(this.newSMS_messageCutMenuItem_Click);
            // newSMS_messageCopyMenuItem
            resources.ApplyResources(this.newSMS_messageCopyMenuItem, "newSMS_messageCopyMenuItem");
            this.newSMS_messageCopyMenuItem.Name = "newSMS_messageCopyMenuItem";
            this.newSMS_messageCopyMenuItem.Click += new System.EventHandler(this.newSMS_messageCopyMenuItem_Click);
            // newSMS_messagePasteMenuItem
            resources.ApplyResources(this.newSMS_messagePasteMenuItem, "newSMS_messagePasteMenuItem");
            this.newSMS_messagePasteMenuItem.Name = "newSMS_messagePasteMenuItem";
            this.newSMS_messagePasteMenuItem.Click += new System.EventHandler(this.newSMS_messagePasteMenuItem_Click);
            // newSMS_messageDelMenuItem
            resources.ApplyResources(this.newSMS_messageDelMenuItem, "newSMS_messageDelMenuItem");
            this.newSMS_messageDelMenuItem.Name = "newSMS_messageDelMenuItem";
            this.newSMS_messageDelMenuItem.Click += new System.EventHandler(this.newSMS_messageDelMenuItem_Click);
            // tabControl
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.newSMSPage);
            this.tabControl.Controls.Add(this.inboxPage);
            this.tabControl.Controls.Add(this.outboxPage);
            this.tabControl.Controls.Add(this.sendCSVPage);
            this.tabControl.ForeColorSelected = System.Drawing.Color.Black;
            this.tabControl.HeaderDarkColor = System.Drawing.Color.FromArgb(173, 209, 255);
            this.tabControl.HeaderLightColor = System.Drawing.Color.White;
            this.tabControl.HeaderLineColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.helpProvider1.SetHelpKeyword(this.tabControl, ((string)(resources.GetObject("tabControl.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.tabControl, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("tabControl.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.tabControl, resources.GetString("tabControl.HelpString"));
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedDarkColor = System.Drawing.Color.FromArgb(255, 171, 63);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedLightColor = System.Drawing.Color.FromArgb(200, 230, 238, 249);
            this.helpProvider1.SetShowHelp(this.tabControl, ((bool)(resources.GetObject("tabControl.ShowHelp"))));
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.Style = Calmera.Aweg.Client.NewTabControlStyle.Custom;
            this.tabControl.TextAligment = System.Drawing.StringAlignment.Center;
            this.tabControl.TextFormatFlags = System.Drawing.StringFormatFlags.LineLimit;
            this.tabControl.TextLineAligment = System.Drawing.StringAlignment.Center;
            this.toolTip1.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // newSMSPage
            resources.ApplyResources(this.newSMSPage, "newSMSPage");
            this.newSMSPage.BackColor = System.Drawing.SystemColors.Control;
            this.newSMSPage.Controls.Add(this.newSMS_DiacriticsCheckBox);
            this.newSMSPage.Controls.Add(this.label3);
            this.newSMSPage.Controls.Add(this.label2);
            this.newSMSPage.Controls.Add(this.label1);
            this.newSMSPage.Controls.Add(this.newSMS_CountLabel);
            this.newSMSPage.Controls.Add(this.newSMS_ANumberCheckBox);
            this.newSMSPage.Controls.Add(this.newSMS_VoiceCheckBox);
            this.newSMSPage.Controls.Add(this.newSMS_CharsLabel);
            this.newSMSPage.Controls.Add(this.newSMS_MessageLabel);
            this.newSMSPage.Controls.Add(this.newSMS_RemoveRecipientButton);
            this.newSMSPage.Controls.Add(this.newSMS_RemoveAllRecipientsButton);
            this.newSMSPage.Controls.Add(this.newSMS_AddRecipientButton);
            this.newSMSPage.Controls.Add(this.newSMS_ReportCheckBox);
            this.newSMSPage.Controls.Add(this.newSMS_RecipientsList);
            this.newSMSPage.Controls.Add(this.newSMS_SendButton);
            this.newSMSPage.Controls.Add(this.newSMS_NumbersBox);
            this.newSMSPage.Controls.Add(this.newSMS_RecipientsBox);
            this.newSMSPage.Controls.Add(this.newSMS_MessageTextBox);
            this.newSMSPage.Controls.Add(this.newSMS_PrecipientsLabel);
            this.helpProvider1.SetHelpKeyword(this.newSMSPage, ((string)(resources.GetObject("newSMSPage.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMSPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMSPage.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMSPage, resources.GetString("newSMSPage.HelpString"));
            this.newSMSPage.Name = "newSMSPage";
            this.helpProvider1.SetShowHelp(this.newSMSPage, ((bool)(resources.GetObject("newSMSPage.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMSPage, resources.GetString("newSMSPage.ToolTip"));
            // newSMS_DiacriticsCheckBox
            resources.ApplyResources(this.newSMS_DiacriticsCheckBox, "newSMS_DiacriticsCheckBox");
            this.helpProvider1.SetHelpKeyword(this.newSMS_DiacriticsCheckBox, ((string)(resources.GetObject("newSMS_DiacriticsCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_DiacriticsCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_DiacriticsCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_DiacriticsCheckBox, resources.GetString("newSMS_DiacriticsCheckBox.HelpString"));
            this.newSMS_DiacriticsCheckBox.Name = "newSMS_DiacriticsCheckBox";
            this.helpProvider1.SetShowHelp(this.newSMS_DiacriticsCheckBox, ((bool)(resources.GetObject("newSMS_DiacriticsCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_DiacriticsCheckBox, resources.GetString("newSMS_DiacriticsCheckBox.ToolTip"));
            this.newSMS_DiacriticsCheckBox.UseVisualStyleBackColor = true;
            this.newSMS_DiacriticsCheckBox.CheckedChanged += new System.EventHandler(this.newSMS_MessageTextBox_TextChanged);
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.helpProvider1.SetHelpKeyword(this.label3, ((string)(resources.GetObject("label3.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label3, resources.GetString("label3.HelpString"));
            this.label3.Name = "label3";
            this.helpProvider1.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.helpProvider1.SetHelpKeyword(this.label2, ((string)(resources.GetObject("label2.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label2, resources.GetString("label2.HelpString"));
            this.label2.Name = "label2";
            this.helpProvider1.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.helpProvider1.SetHelpKeyword(this.label1, ((string)(resources.GetObject("label1.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label1, resources.GetString("label1.HelpString"));
            this.label1.Name = "label1";
            this.helpProvider1.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // newSMS_CountLabel
            resources.ApplyResources(this.newSMS_CountLabel, "newSMS_CountLabel");
            this.helpProvider1.SetHelpKeyword(this.newSMS_CountLabel, ((string)(resources.GetObject("newSMS_CountLabel.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_CountLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_CountLabel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_CountLabel, resources.GetString("newSMS_CountLabel.HelpString"));
            this.newSMS_CountLabel.Name = "newSMS_CountLabel";
            this.helpProvider1.SetShowHelp(this.newSMS_CountLabel, ((bool)(resources.GetObject("newSMS_CountLabel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_CountLabel, resources.GetString("newSMS_CountLabel.ToolTip"));
            // newSMS_ANumberCheckBox
            resources.ApplyResources(this.newSMS_ANumberCheckBox, "newSMS_ANumberCheckBox");
            this.helpProvider1.SetHelpKeyword(this.newSMS_ANumberCheckBox, ((string)(resources.GetObject("newSMS_ANumberCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_ANumberCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_ANumberCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_ANumberCheckBox, resources.GetString("newSMS_ANumberCheckBox.HelpString"));
            this.newSMS_ANumberCheckBox.Name = "newSMS_ANumberCheckBox";
            this.helpProvider1.SetShowHelp(this.newSMS_ANumberCheckBox, ((bool)(resources.GetObject("newSMS_ANumberCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_ANumberCheckBox, resources.GetString("newSMS_ANumberCheckBox.ToolTip"));
            this.newSMS_ANumberCheckBox.UseVisualStyleBackColor = true;
            this.newSMS_ANumberCheckBox.CheckedChanged += new System.EventHandler(this.newSMS_ANumberCheckBox_CheckedChanged);
            // newSMS_VoiceCheckBox
            resources.ApplyResources(this.newSMS_VoiceCheckBox, "newSMS_VoiceCheckBox");
            this.helpProvider1.SetHelpKeyword(this.newSMS_VoiceCheckBox, ((string)(resources.GetObject("newSMS_VoiceCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_VoiceCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_VoiceCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_VoiceCheckBox, resources.GetString("newSMS_VoiceCheckBox.HelpString"));
            this.newSMS_VoiceCheckBox.Name = "newSMS_VoiceCheckBox";
            this.helpProvider1.SetShowHelp(this.newSMS_VoiceCheckBox, ((bool)(resources.GetObject("newSMS_VoiceCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_VoiceCheckBox, resources.GetString("newSMS_VoiceCheckBox.ToolTip"));
            this.newSMS_VoiceCheckBox.UseVisualStyleBackColor = true;
            this.newSMS_VoiceCheckBox.CheckedChanged += new System.EventHandler(this.newSMS_VoiceCheckBox_CheckedChanged);
            // newSMS_CharsLabel
            resources.ApplyResources(this.newSMS_CharsLabel, "newSMS_CharsLabel");
            this.helpProvider1.SetHelpKeyword(this.newSMS_CharsLabel, ((string)(resources.GetObject("newSMS_CharsLabel.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_CharsLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_CharsLabel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_CharsLabel, resources.GetString("newSMS_CharsLabel.HelpString"));
            this.newSMS_CharsLabel.Name = "newSMS_CharsLabel";
            this.helpProvider1.SetShowHelp(this.newSMS_CharsLabel, ((bool)(resources.GetObject("newSMS_CharsLabel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_CharsLabel, resources.GetString("newSMS_CharsLabel.ToolTip"));
            // newSMS_MessageLabel
            resources.ApplyResources(this.newSMS_MessageLabel, "newSMS_MessageLabel");
            this.helpProvider1.SetHelpKeyword(this.newSMS_MessageLabel, ((string)(resources.GetObject("newSMS_MessageLabel.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_MessageLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_MessageLabel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_MessageLabel, resources.GetString("newSMS_MessageLabel.HelpString"));
            this.newSMS_MessageLabel.Name = "newSMS_MessageLabel";
            this.helpProvider1.SetShowHelp(this.newSMS_MessageLabel, ((bool)(resources.GetObject("newSMS_MessageLabel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_MessageLabel, resources.GetString("newSMS_MessageLabel.ToolTip"));
            // newSMS_RemoveRecipientButton
            resources.ApplyResources(this.newSMS_RemoveRecipientButton, "newSMS_RemoveRecipientButton");
            this.helpProvider1.SetHelpKeyword(this.newSMS_RemoveRecipientButton, ((string)(resources.GetObject("newSMS_RemoveRecipientButton.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_RemoveRecipientButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_RemoveRecipientButton.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_RemoveRecipientButton, resources.GetString("newSMS_RemoveRecipientButton.HelpString"));
            this.newSMS_RemoveRecipientButton.Name = "newSMS_RemoveRecipientButton";
            this.helpProvider1.SetShowHelp(this.newSMS_RemoveRecipientButton, ((bool)(resources.GetObject("newSMS_RemoveRecipientButton.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_RemoveRecipientButton, resources.GetString("newSMS_RemoveRecipientButton.ToolTip"));
            this.newSMS_RemoveRecipientButton.UseVisualStyleBackColor = true;
            this.newSMS_RemoveRecipientButton.Click += new System.EventHandler(this.newSMS_RemoveRecipientButton_Click);
            // newSMS_RemoveAllRecipientsButton
            resources.ApplyResources(this.newSMS_RemoveAllRecipientsButton, "newSMS_RemoveAllRecipientsButton");
            this.helpProvider1.SetHelpKeyword(this.newSMS_RemoveAllRecipientsButton, ((string)(resources.GetObject("newSMS_RemoveAllRecipientsButton.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_RemoveAllRecipientsButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_RemoveAllRecipientsButton.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_RemoveAllRecipientsButton, resources.GetString("newSMS_RemoveAllRecipientsButton.HelpString"));
            this.newSMS_RemoveAllRecipientsButton.Name = "newSMS_RemoveAllRecipientsButton";
            this.helpProvider1.SetShowHelp(this.newSMS_RemoveAllRecipientsButton, ((bool)(resources.GetObject("newSMS_RemoveAllRecipientsButton.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_RemoveAllRecipientsButton, resources.GetString("newSMS_RemoveAllRecipientsButton.ToolTip"));
            this.newSMS_RemoveAllRecipientsButton.UseVisualStyleBackColor = true;
            this.newSMS_RemoveAllRecipientsButton.Click += new System.EventHandler(this.newSMS_RemoveAllRecipientsButton_Click);
            // newSMS_AddRecipientButton
            resources.ApplyResources(this.newSMS_AddRecipientButton, "newSMS_AddRecipientButton");
            this.helpProvider1.SetHelpKeyword(this.newSMS_AddRecipientButton, ((string)(resources.GetObject("newSMS_AddRecipientButton.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_AddRecipientButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_AddRecipientButton.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_AddRecipientButton, resources.GetString("newSMS_AddRecipientButton.HelpString"));
            this.newSMS_AddRecipientButton.Name = "newSMS_AddRecipientButton";
            this.helpProvider1.SetShowHelp(this.newSMS_AddRecipientButton, ((bool)(resources.GetObject("newSMS_AddRecipientButton.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_AddRecipientButton, resources.GetString("newSMS_AddRecipientButton.ToolTip"));
            this.newSMS_AddRecipientButton.UseVisualStyleBackColor = true;
            this.newSMS_AddRecipientButton.Click += new System.EventHandler(this.newSMS_AddRecipientButton_Click);
            // newSMS_ReportCheckBox
            resources.ApplyResources(this.newSMS_ReportCheckBox, "newSMS_ReportCheckBox");
            this.helpProvider1.SetHelpKeyword(this.newSMS_ReportCheckBox, ((string)(resources.GetObject("newSMS_ReportCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_ReportCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_ReportCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_ReportCheckBox, resources.GetString("newSMS_ReportCheckBox.HelpString"));
            this.newSMS_ReportCheckBox.Name = "newSMS_ReportCheckBox";
            this.helpProvider1.SetShowHelp(this.newSMS_ReportCheckBox, ((bool)(resources.GetObject("newSMS_ReportCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_ReportCheckBox, resources.GetString("newSMS_ReportCheckBox.ToolTip"));
            this.newSMS_ReportCheckBox.UseVisualStyleBackColor = true;
            this.newSMS_ReportCheckBox.CheckedChanged += new System.EventHandler(this.newSMS_ReportCheckBox_CheckedChanged);
            // newSMS_RecipientsList
            resources.ApplyResources(this.newSMS_RecipientsList, "newSMS_RecipientsList");
            this.newSMS_RecipientsList.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.newSMS_RecipientsList, ((string)(resources.GetObject("newSMS_RecipientsList.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_RecipientsList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_RecipientsList.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_RecipientsList, resources.GetString("newSMS_RecipientsList.HelpString"));
            this.newSMS_RecipientsList.Name = "newSMS_RecipientsList";
            this.newSMS_RecipientsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.helpProvider1.SetShowHelp(this.newSMS_RecipientsList, ((bool)(resources.GetObject("newSMS_RecipientsList.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_RecipientsList, resources.GetString("newSMS_RecipientsList.ToolTip"));
            // newSMS_SendButton
            resources.ApplyResources(this.newSMS_SendButton, "newSMS_SendButton");
            this.helpProvider1.SetHelpKeyword(this.newSMS_SendButton, ((string)(resources.GetObject("newSMS_SendButton.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_SendButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_SendButton.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_SendButton, resources.GetString("newSMS_SendButton.HelpString"));
            this.newSMS_SendButton.Name = "newSMS_SendButton";
            this.helpProvider1.SetShowHelp(this.newSMS_SendButton, ((bool)(resources.GetObject("newSMS_SendButton.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_SendButton, resources.GetString("newSMS_SendButton.ToolTip"));
            this.newSMS_SendButton.UseVisualStyleBackColor = true;
            this.newSMS_SendButton.Click += new System.EventHandler(this.newSMS_SendButton_Click);
            // newSMS_NumbersBox
            resources.ApplyResources(this.newSMS_NumbersBox, "newSMS_NumbersBox");
            this.newSMS_NumbersBox.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.newSMS_NumbersBox, ((string)(resources.GetObject("newSMS_NumbersBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_NumbersBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_NumbersBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_NumbersBox, resources.GetString("newSMS_NumbersBox.HelpString"));
            this.newSMS_NumbersBox.Name = "newSMS_NumbersBox";
            this.helpProvider1.SetShowHelp(this.newSMS_NumbersBox, ((bool)(resources.GetObject("newSMS_NumbersBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_NumbersBox, resources.GetString("newSMS_NumbersBox.ToolTip"));
            this.newSMS_NumbersBox.Enter += new System.EventHandler(this.newSMS_NumbersBox_Enter);
            this.newSMS_NumbersBox.Leave += new System.EventHandler(this.newSMS_NumbersBox_Leave);
            // newSMS_RecipientsBox
            resources.ApplyResources(this.newSMS_RecipientsBox, "newSMS_RecipientsBox");
            this.newSMS_RecipientsBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.newSMS_RecipientsBox.FormattingEnabled = true;
            this.helpProvider1.SetHelpKeyword(this.newSMS_RecipientsBox, ((string)(resources.GetObject("newSMS_RecipientsBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_RecipientsBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_RecipientsBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_RecipientsBox, resources.GetString("newSMS_RecipientsBox.HelpString"));
            this.newSMS_RecipientsBox.Name = "newSMS_RecipientsBox";
            this.helpProvider1.SetShowHelp(this.newSMS_RecipientsBox, ((bool)(resources.GetObject("newSMS_RecipientsBox.ShowHelp"))));
            this.newSMS_RecipientsBox.Sorted = true;
            this.toolTip1.SetToolTip(this.newSMS_RecipientsBox, resources.GetString("newSMS_RecipientsBox.ToolTip"));
            this.newSMS_RecipientsBox.SelectedIndexChanged += new System.EventHandler(this.newSMS_RecipientsBox_SelectedIndexChanged);
            this.newSMS_RecipientsBox.DropDownClosed += new System.EventHandler(this.newSMS_RecipientsBox_DropDownClosed);
            this.newSMS_RecipientsBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.newSMS_RecipientsBox_KeyDown);
            this.newSMS_RecipientsBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.newSMS_RecipientsBox_KeyPress);
            this.newSMS_RecipientsBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.newSMS_RecipientsBox_KeyUp);
            // newSMS_MessageTextBox
            resources.ApplyResources(this.newSMS_MessageTextBox, "newSMS_MessageTextBox");
            this.newSMS_MessageTextBox.ContextMenuStrip = this.newSMS_messageContextMenu;
            this.helpProvider1.SetHelpKeyword(this.newSMS_MessageTextBox, ((string)(resources.GetObject("newSMS_MessageTextBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_MessageTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_MessageTextBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_MessageTextBox, resources.GetString("newSMS_MessageTextBox.HelpString"));
            this.newSMS_MessageTextBox.Name = "newSMS_MessageTextBox";
            this.helpProvider1.SetShowHelp(this.newSMS_MessageTextBox, ((bool)(resources.GetObject("newSMS_MessageTextBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_MessageTextBox, resources.GetString("newSMS_MessageTextBox.ToolTip"));
            this.newSMS_MessageTextBox.TextChanged += new System.EventHandler(this.newSMS_MessageTextBox_TextChanged);
            // newSMS_PrecipientsLabel
            resources.ApplyResources(this.newSMS_PrecipientsLabel, "newSMS_PrecipientsLabel");
            this.helpProvider1.SetHelpKeyword(this.newSMS_PrecipientsLabel, ((string)(resources.GetObject("newSMS_PrecipientsLabel.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.newSMS_PrecipientsLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("newSMS_PrecipientsLabel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.newSMS_PrecipientsLabel, resources.GetString("newSMS_PrecipientsLabel.HelpString"));
            this.newSMS_PrecipientsLabel.Name = "newSMS_PrecipientsLabel";
            this.helpProvider1.SetShowHelp(this.newSMS_PrecipientsLabel, ((bool)(resources.GetObject("newSMS_PrecipientsLabel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.newSMS_PrecipientsLabel, resources.GetString("newSMS_PrecipientsLabel.ToolTip"));
            // inboxPage
            resources.ApplyResources(this.inboxPage, "inboxPage");
            this.inboxPage.BackColor = System.Drawing.Color.Transparent;
            this.inboxPage.Controls.Add(this.inbox_ListView);
            this.helpProvider1.SetHelpKeyword(this.inboxPage, ((string)(resources.GetObject("inboxPage.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.inboxPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("inboxPage.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.inboxPage, resources.GetString("inboxPage.HelpString"));
            this.inboxPage.Name = "inboxPage";
            this.helpProvider1.SetShowHelp(this.inboxPage, ((bool)(resources.GetObject("inboxPage.ShowHelp"))));
            this.toolTip1.SetToolTip(this.inboxPage, resources.GetString("inboxPage.ToolTip"));
            this.inboxPage.UseVisualStyleBackColor = true;
            // inbox_ListView
            resources.ApplyResources(this.inbox_ListView, "inbox_ListView");
            this.inbox_ListView.AllowColumnReorder = true;
            this.inbox_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.inbox_ListView.ContextMenuStrip = this.inbox_contextMenu;
            this.inbox_ListView.FullRowSelect = true;
            this.helpProvider1.SetHelpKeyword(this.inbox_ListView, ((string)(resources.GetObject("inbox_ListView.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.inbox_ListView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("inbox_ListView.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.inbox_ListView, resources.GetString("inbox_ListView.HelpString"));
            this.inbox_ListView.Name = "inbox_ListView";
            this.helpProvider1.SetShowHelp(this.inbox_ListView, ((bool)(resources.GetObject("inbox_ListView.ShowHelp"))));
            this.inbox_ListView.StateImageList = this.imageList_icons;
            this.toolTip1.SetToolTip(this.inbox_ListView, resources.GetString("inbox_ListView.ToolTip"));
            this.inbox_ListView.UseCompatibleStateImageBehavior = false;
            this.inbox_ListView.View = System.Windows.Forms.View.Details;
            this.inbox_ListView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.inbox_ListView_ItemMouseHover);
            this.inbox_ListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.inbox_ListView_ItemSelectionChanged);
            this.inbox_ListView.DoubleClick += new System.EventHandler(this.inbox_ListView_DoubleClick);
            // columnHeader11
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // columnHeader1
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // columnHeader2
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // columnHeader3
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // outboxPage
            resources.ApplyResources(this.outboxPage, "outboxPage");
            this.outboxPage.BackColor = System.Drawing.SystemColors.Control;
            this.outboxPage.Controls.Add(this.outbox_ListView);
            this.helpProvider1.SetHelpKeyword(this.outboxPage, ((string)(resources.GetObject("outboxPage.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.outboxPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("outboxPage.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.outboxPage, resources.GetString("outboxPage.HelpString"));
            this.outboxPage.Name = "outboxPage";
            this.helpProvider1.SetShowHelp(this.outboxPage, ((bool)(resources.GetObject("outboxPage.ShowHelp"))));
            this.toolTip1.SetToolTip(this.outboxPage, resources.GetString("outboxPage.ToolTip"));
            // outbox_ListView
            resources.ApplyResources(this.outbox_ListView, "outbox_ListView");
            this.outbox_ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.outbox_ListViewIconHeader,
            this.outbox_ListViewRecipientHeader,
            this.outbox_ListViewTextHeader,
            this.outbox_ListViewSendedDateHeader,
            this.outbox_ListViewSendedCountHeader,
            this.outbox_ListViewDeliveredDateHeader,
            this.outbox_ListViewDeliveredCountHeader});
            this.outbox_ListView.ContextMenuStrip = this.outbox_contextMenu;
            this.outbox_ListView.FullRowSelect = true;
            this.helpProvider1.SetHelpKeyword(this.outbox_ListView, ((string)(resources.GetObject("outbox_ListView.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.outbox_ListView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("outbox_ListView.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.outbox_ListView, resources.GetString("outbox_ListView.HelpString"));
            this.outbox_ListView.Name = "outbox_ListView";
            this.helpProvider1.SetShowHelp(this.outbox_ListView, ((bool)(resources.GetObject("outbox_ListView.ShowHelp"))));
            this.outbox_ListView.SmallImageList = this.imageList_icons;
            this.outbox_ListView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.outbox_ListView.StateImageList = this.imageList_icons;
            this.outbox_ListView.TileSize = new System.Drawing.Size(10, 10);
            this.toolTip1.SetToolTip(this.outbox_ListView, resources.GetString("outbox_ListView.ToolTip"));
            this.outbox_ListView.UseCompatibleStateImageBehavior = false;
            this.outbox_ListView.View = System.Windows.Forms.View.Details;
            this.outbox_ListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.outbox_ListView_ColumnWidthChanged);
            this.outbox_ListView.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.outbox_ListView_ColumnWidthChanging);
            this.outbox_ListView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.outbox_ListView_DrawItem);
            this.outbox_ListView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.outbox_ListView_DrawSubItem);
            this.outbox_ListView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.outbox_ListView_ItemMouseHover);
            this.outbox_ListView.BindingContextChanged += new System.EventHandler(this.outbox_ListView_BindingContextChanged);
            this.outbox_ListView.DoubleClick += new System.EventHandler(this.outbox_ListView_DoubleClick);
            this.outbox_ListView.Resize += new System.EventHandler(this.outbox_ListView_Resize);
            this.outbox_ListView.ParentChanged += new System.EventHandler(this.outbox_ListView_ParentChanged);
            // outbox_ListViewIconHeader
            resources.ApplyResources(this.outbox_ListViewIconHeader, "outbox_ListViewIconHeader");
            // outbox_ListViewRecipientHeader
            resources.ApplyResources(this.outbox_ListViewRecipientHeader, "outbox_ListViewRecipientHeader");
            // outbox_ListViewTextHeader
            resources.ApplyResources(this.outbox_ListViewTextHeader, "outbox_ListViewTextHeader");
            // outbox_ListViewSendedDateHeader
            resources.ApplyResources(this.outbox_ListViewSendedDateHeader, "outbox_ListViewSendedDateHeader");
            // outbox_ListViewSendedCountHeader
            resources.ApplyResources(this.outbox_ListViewSendedCountHeader, "outbox_ListViewSendedCountHeader");
            // outbox_ListViewDeliveredDateHeader
            resources.ApplyResources(this.outbox_ListViewDeliveredDateHeader, "outbox_ListViewDeliveredDateHeader");
            // outbox_ListViewDeliveredCountHeader
            resources.ApplyResources(this.outbox_ListViewDeliveredCountHeader, "outbox_ListViewDeliveredCountHeader");
            // sendCSVPage
            resources.ApplyResources(this.sendCSVPage, "sendCSVPage");
            this.sendCSVPage.BackColor = System.Drawing.SystemColors.Control;
            this.sendCSVPage.Controls.Add(this.sendCSV_DiacriticsCheckBox);
            this.sendCSVPage.Controls.Add(this.label5);
            this.sendCSVPage.Controls.Add(this.longSMSwarming_label);
            this.sendCSVPage.Controls.Add(this.CSVmessageCounter_label);
            this.sendCSVPage.Controls.Add(this.CSVpreview_label);
            this.sendCSVPage.Controls.Add(this.label4);
            this.sendCSVPage.Controls.Add(this.sendCSV_SendRandomCheckBox);
            this.sendCSVPage.Controls.Add(this.sendCSV_PreviewListView);
            this.sendCSVPage.Controls.Add(this.sendCSV_ANumberCheckBox);
            this.sendCSVPage.Controls.Add(this.sendCSV_VoiceCheckBox);
            this.sendCSVPage.Controls.Add(this.sendCSV_ReportCheckBox);
            this.sendCSVPage.Controls.Add(this.sendCSV_SendButton);
            this.sendCSVPage.Controls.Add(this.sendCSV_BrowseButton);
            this.sendCSVPage.Controls.Add(this.sendCSV_FileNameLabel);
            this.sendCSVPage.Controls.Add(this.sendCSV_FileNameTextBox);
            this.helpProvider1.SetHelpKeyword(this.sendCSVPage, ((string)(resources.GetObject("sendCSVPage.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSVPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSVPage.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSVPage, resources.GetString("sendCSVPage.HelpString"));
            this.sendCSVPage.Name = "sendCSVPage";
            this.helpProvider1.SetShowHelp(this.sendCSVPage, ((bool)(resources.GetObject("sendCSVPage.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSVPage, resources.GetString("sendCSVPage.ToolTip"));
            // sendCSV_DiacriticsCheckBox
            resources.ApplyResources(this.sendCSV_DiacriticsCheckBox, "sendCSV_DiacriticsCheckBox");
            this.sendCSV_DiacriticsCheckBox.Checked = true;
            this.sendCSV_DiacriticsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.helpProvider1.SetHelpKeyword(this.sendCSV_DiacriticsCheckBox, ((string)(resources.GetObject("sendCSV_DiacriticsCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_DiacriticsCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_DiacriticsCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_DiacriticsCheckBox, resources.GetString("sendCSV_DiacriticsCheckBox.HelpString"));
            this.sendCSV_DiacriticsCheckBox.Name = "sendCSV_DiacriticsCheckBox";
            this.helpProvider1.SetShowHelp(this.sendCSV_DiacriticsCheckBox, ((bool)(resources.GetObject("sendCSV_DiacriticsCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_DiacriticsCheckBox, resources.GetString("sendCSV_DiacriticsCheckBox.ToolTip"));
            this.sendCSV_DiacriticsCheckBox.UseVisualStyleBackColor = true;
            this.sendCSV_DiacriticsCheckBox.CheckedChanged += new System.EventHandler(this.sendCSV_DiacriticsCheckBox_CheckedChanged);
            // label5
            resources.ApplyResources(this.label5, "label5");
            this.helpProvider1.SetHelpKeyword(this.label5, ((string)(resources.GetObject("label5.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label5, resources.GetString("label5.HelpString"));
            this.label5.Name = "label5";
            this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // longSMSwarming_label
            resources.ApplyResources(this.longSMSwarming_label, "longSMSwarming_label");
            this.longSMSwarming_label.ForeColor = System.Drawing.Color.Red;
            this.helpProvider1.SetHelpKeyword(this.longSMSwarming_label, ((string)(resources.GetObject("longSMSwarming_label.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.longSMSwarming_label, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("longSMSwarming_label.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.longSMSwarming_label, resources.GetString("longSMSwarming_label.HelpString"));
            this.longSMSwarming_label.Name = "longSMSwarming_label";
            this.helpProvider1.SetShowHelp(this.longSMSwarming_label, ((bool)(resources.GetObject("longSMSwarming_label.ShowHelp"))));
            this.toolTip1.SetToolTip(this.longSMSwarming_label, resources.GetString("longSMSwarming_label.ToolTip"));
            // CSVmessageCounter_label
            resources.ApplyResources(this.CSVmessageCounter_label, "CSVmessageCounter_label");
            this.helpProvider1.SetHelpKeyword(this.CSVmessageCounter_label, ((string)(resources.GetObject("CSVmessageCounter_label.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.CSVmessageCounter_label, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CSVmessageCounter_label.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.CSVmessageCounter_label, resources.GetString("CSVmessageCounter_label.HelpString"));
            this.CSVmessageCounter_label.Name = "CSVmessageCounter_label";
            this.helpProvider1.SetShowHelp(this.CSVmessageCounter_label, ((bool)(resources.GetObject("CSVmessageCounter_label.ShowHelp"))));
            this.toolTip1.SetToolTip(this.CSVmessageCounter_label, resources.GetString("CSVmessageCounter_label.ToolTip"));
            // CSVpreview_label
            resources.ApplyResources(this.CSVpreview_label, "CSVpreview_label");
            this.helpProvider1.SetHelpKeyword(this.CSVpreview_label, ((string)(resources.GetObject("CSVpreview_label.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.CSVpreview_label, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CSVpreview_label.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.CSVpreview_label, resources.GetString("CSVpreview_label.HelpString"));
            this.CSVpreview_label.Name = "CSVpreview_label";
            this.helpProvider1.SetShowHelp(this.CSVpreview_label, ((bool)(resources.GetObject("CSVpreview_label.ShowHelp"))));
            this.toolTip1.SetToolTip(this.CSVpreview_label, resources.GetString("CSVpreview_label.ToolTip"));
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.helpProvider1.SetHelpKeyword(this.label4, ((string)(resources.GetObject("label4.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.label4, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label4.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.label4, resources.GetString("label4.HelpString"));
            this.label4.Name = "label4";
            this.helpProvider1.SetShowHelp(this.label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // sendCSV_SendRandomCheckBox
            resources.ApplyResources(this.sendCSV_SendRandomCheckBox, "sendCSV_SendRandomCheckBox");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_SendRandomCheckBox, ((string)(resources.GetObject("sendCSV_SendRandomCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_SendRandomCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_SendRandomCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_SendRandomCheckBox, resources.GetString("sendCSV_SendRandomCheckBox.HelpString"));
            this.sendCSV_SendRandomCheckBox.Name = "sendCSV_SendRandomCheckBox";
            this.helpProvider1.SetShowHelp(this.sendCSV_SendRandomCheckBox, ((bool)(resources.GetObject("sendCSV_SendRandomCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_SendRandomCheckBox, resources.GetString("sendCSV_SendRandomCheckBox.ToolTip"));
            this.sendCSV_SendRandomCheckBox.UseVisualStyleBackColor = true;
            this.sendCSV_SendRandomCheckBox.CheckedChanged += new System.EventHandler(this.sendCSV_SendRandomCheckBox_CheckedChanged);
            // sendCSV_PreviewListView
            resources.ApplyResources(this.sendCSV_PreviewListView, "sendCSV_PreviewListView");
            this.sendCSV_PreviewListView.AllowColumnReorder = true;
            this.sendCSV_PreviewListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader12,
            this.columnHeader13});
            this.sendCSV_PreviewListView.FullRowSelect = true;
            this.helpProvider1.SetHelpKeyword(this.sendCSV_PreviewListView, ((string)(resources.GetObject("sendCSV_PreviewListView.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_PreviewListView, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_PreviewListView.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_PreviewListView, resources.GetString("sendCSV_PreviewListView.HelpString"));
            this.sendCSV_PreviewListView.Name = "sendCSV_PreviewListView";
            this.helpProvider1.SetShowHelp(this.sendCSV_PreviewListView, ((bool)(resources.GetObject("sendCSV_PreviewListView.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_PreviewListView, resources.GetString("sendCSV_PreviewListView.ToolTip"));
            this.sendCSV_PreviewListView.UseCompatibleStateImageBehavior = false;
            this.sendCSV_PreviewListView.View = System.Windows.Forms.View.Details;
            this.sendCSV_PreviewListView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.sendCSV_PreviewListView_ItemMouseHover);
            // columnHeader12
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // columnHeader13
            resources.ApplyResources(this.columnHeader13, "columnHeader13");
            // sendCSV_ANumberCheckBox
            resources.ApplyResources(this.sendCSV_ANumberCheckBox, "sendCSV_ANumberCheckBox");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_ANumberCheckBox, ((string)(resources.GetObject("sendCSV_ANumberCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_ANumberCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_ANumberCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_ANumberCheckBox, resources.GetString("sendCSV_ANumberCheckBox.HelpString"));
            this.sendCSV_ANumberCheckBox.Name = "sendCSV_ANumberCheckBox";
            this.helpProvider1.SetShowHelp(this.sendCSV_ANumberCheckBox, ((bool)(resources.GetObject("sendCSV_ANumberCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_ANumberCheckBox, resources.GetString("sendCSV_ANumberCheckBox.ToolTip"));
            this.sendCSV_ANumberCheckBox.UseVisualStyleBackColor = true;
            this.sendCSV_ANumberCheckBox.CheckedChanged += new System.EventHandler(this.sendCSV_ANumberCheckBox_CheckedChanged);
            // sendCSV_VoiceCheckBox
            resources.ApplyResources(this.sendCSV_VoiceCheckBox, "sendCSV_VoiceCheckBox");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_VoiceCheckBox, ((string)(resources.GetObject("sendCSV_VoiceCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_VoiceCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_VoiceCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_VoiceCheckBox, resources.GetString("sendCSV_VoiceCheckBox.HelpString"));
            this.sendCSV_VoiceCheckBox.Name = "sendCSV_VoiceCheckBox";
            this.helpProvider1.SetShowHelp(this.sendCSV_VoiceCheckBox, ((bool)(resources.GetObject("sendCSV_VoiceCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_VoiceCheckBox, resources.GetString("sendCSV_VoiceCheckBox.ToolTip"));
            this.sendCSV_VoiceCheckBox.UseVisualStyleBackColor = true;
            this.sendCSV_VoiceCheckBox.CheckedChanged += new System.EventHandler(this.sendCSV_VoiceCheckBox_CheckedChanged);
            // sendCSV_ReportCheckBox
            resources.ApplyResources(this.sendCSV_ReportCheckBox, "sendCSV_ReportCheckBox");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_ReportCheckBox, ((string)(resources.GetObject("sendCSV_ReportCheckBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_ReportCheckBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_ReportCheckBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_ReportCheckBox, resources.GetString("sendCSV_ReportCheckBox.HelpString"));
            this.sendCSV_ReportCheckBox.Name = "sendCSV_ReportCheckBox";
            this.helpProvider1.SetShowHelp(this.sendCSV_ReportCheckBox, ((bool)(resources.GetObject("sendCSV_ReportCheckBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_ReportCheckBox, resources.GetString("sendCSV_ReportCheckBox.ToolTip"));
            this.sendCSV_ReportCheckBox.UseVisualStyleBackColor = true;
            this.sendCSV_ReportCheckBox.CheckedChanged += new System.EventHandler(this.sendCSV_ReportCheckBox_CheckedChanged);
            // sendCSV_SendButton
            resources.ApplyResources(this.sendCSV_SendButton, "sendCSV_SendButton");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_SendButton, ((string)(resources.GetObject("sendCSV_SendButton.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_SendButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_SendButton.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_SendButton, resources.GetString("sendCSV_SendButton.HelpString"));
            this.sendCSV_SendButton.Name = "sendCSV_SendButton";
            this.helpProvider1.SetShowHelp(this.sendCSV_SendButton, ((bool)(resources.GetObject("sendCSV_SendButton.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_SendButton, resources.GetString("sendCSV_SendButton.ToolTip"));
            this.sendCSV_SendButton.UseVisualStyleBackColor = true;
            this.sendCSV_SendButton.Click += new System.EventHandler(this.sendCSV_SendButton_Click);
            // sendCSV_BrowseButton
            resources.ApplyResources(this.sendCSV_BrowseButton, "sendCSV_BrowseButton");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_BrowseButton, ((string)(resources.GetObject("sendCSV_BrowseButton.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_BrowseButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_BrowseButton.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_BrowseButton, resources.GetString("sendCSV_BrowseButton.HelpString"));
            this.sendCSV_BrowseButton.Name = "sendCSV_BrowseButton";
            this.helpProvider1.SetShowHelp(this.sendCSV_BrowseButton, ((bool)(resources.GetObject("sendCSV_BrowseButton.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_BrowseButton, resources.GetString("sendCSV_BrowseButton.ToolTip"));
            this.sendCSV_BrowseButton.UseVisualStyleBackColor = true;
            this.sendCSV_BrowseButton.Click += new System.EventHandler(this.sendCSV_BrowseButton_Click);
            // sendCSV_FileNameLabel
            resources.ApplyResources(this.sendCSV_FileNameLabel, "sendCSV_FileNameLabel");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_FileNameLabel, ((string)(resources.GetObject("sendCSV_FileNameLabel.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_FileNameLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_FileNameLabel.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_FileNameLabel, resources.GetString("sendCSV_FileNameLabel.HelpString"));
            this.sendCSV_FileNameLabel.Name = "sendCSV_FileNameLabel";
            this.helpProvider1.SetShowHelp(this.sendCSV_FileNameLabel, ((bool)(resources.GetObject("sendCSV_FileNameLabel.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_FileNameLabel, resources.GetString("sendCSV_FileNameLabel.ToolTip"));
            // sendCSV_FileNameTextBox
            resources.ApplyResources(this.sendCSV_FileNameTextBox, "sendCSV_FileNameTextBox");
            this.helpProvider1.SetHelpKeyword(this.sendCSV_FileNameTextBox, ((string)(resources.GetObject("sendCSV_FileNameTextBox.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this.sendCSV_FileNameTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("sendCSV_FileNameTextBox.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this.sendCSV_FileNameTextBox, resources.GetString("sendCSV_FileNameTextBox.HelpString"));
            this.sendCSV_FileNameTextBox.Name = "sendCSV_FileNameTextBox";
            this.helpProvider1.SetShowHelp(this.sendCSV_FileNameTextBox, ((bool)(resources.GetObject("sendCSV_FileNameTextBox.ShowHelp"))));
            this.toolTip1.SetToolTip(this.sendCSV_FileNameTextBox, resources.GetString("sendCSV_FileNameTextBox.ToolTip"));
            // toolsImport2_openFileDialog
            this.toolsImport2_openFileDialog.AddExtension = false;
            this.toolsImport2_openFileDialog.FileName = "esms.adr";
            resources.ApplyResources(this.toolsImport2_openFileDialog, "toolsImport2_openFileDialog");
            // toolsImport3_openFileDialog
            this.toolsImport3_openFileDialog.AddExtension = false;
            this.toolsImport3_openFileDialog.FileName = "contacts.xml";
            resources.ApplyResources(this.toolsImport3_openFileDialog, "toolsImport3_openFileDialog");
            // helpProvider1
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // toolsExport3_saveFileDialog
            this.toolsExport3_saveFileDialog.FileName = "contacts.xml";
            resources.ApplyResources(this.toolsExport3_saveFileDialog, "toolsExport3_saveFileDialog");
            // saveFileDialog1
            this.saveFileDialog1.AddExtension = false;
            this.saveFileDialog1.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // timer1
            this.timer1.Enabled = true;
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // timer2
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // timer3
            this.timer3.Enabled = true;
            this.timer3.Interval = 500;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // MainForm
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.toolMenu);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.statusBar);
            this.helpProvider1.SetHelpKeyword(this, ((string)(resources.GetObject("$this.HelpKeyword"))));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
            this.Name = "MainForm";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.inbox_contextMenu.ResumeLayout(false);
            this.outbox_contextMenu.ResumeLayout(false);
            this.notifyIcon_contextMenuStrip.ResumeLayout(false);
            this.newSMS_messageContextMenu.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.newSMSPage.ResumeLayout(false);
            this.newSMSPage.PerformLayout();
            this.inboxPage.ResumeLayout(false);
            this.outboxPage.ResumeLayout(false);
            this.sendCSVPage.ResumeLayout(false);
            this.sendCSVPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageList_TabControl;
        private System.Windows.Forms.ToolStrip toolMenu;
        private System.Windows.Forms.ToolStripButton newToolButton;
        private System.Windows.Forms.ToolStripButton openToolButton;
        private System.Windows.Forms.ToolStripButton saveToolButton;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton tsbContactList;
        private System.Windows.Forms.ToolStripButton tsbDistributionList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton selectAll_toolStripButton;
        private System.Windows.Forms.ToolStripButton deleteSelected_toolStripButton;
        private System.Windows.Forms.ToolStripButton saveSelected_toolStripButton;
        private System.Windows.Forms.ToolStripButton oznacitVse_inbox;
        private System.Windows.Forms.ToolStripButton OdstranitOznacene_inbox;
        private System.Windows.Forms.ToolStripButton ulozitOznacene_inbox;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem smsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smsNewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smsOpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smsSaveMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolsSettingsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem smsCloseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editCutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editCopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editPasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editDelMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addressBookMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openAddressBookMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem newContactMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dlStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem dlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpContentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpAboutMenuItem;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel statusBar_Text;
        private System.Windows.Forms.ToolStripStatusLabel redirect_toolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar statusBar_Progress;
        private System.Windows.Forms.ToolStripStatusLabel statusBar_Number;
        private System.Windows.Forms.ToolStripSplitButton Connecting_toolStripSplitButton;
        private System.Windows.Forms.ToolStripMenuItem online_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offline_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connecting_toolStripMenuItem;
        private System.Windows.Forms.ImageList imageList_icons;
        private System.Windows.Forms.ContextMenuStrip inbox_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem inbox_openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inbox_replyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inbox_resendMenuItem;
        private System.Windows.Forms.ToolStripMenuItem save_btn;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem inbox_deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inbox_deleteAllMenuItem;
        private System.Windows.Forms.ContextMenuStrip outbox_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem outbox_openMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outbox_resendMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem outbox_checkAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outbox_invertMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem outbox_deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outbox_deleteAllMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip notifyIcon_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem zobrazit_notifyIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem novaSMS_notifyMenu;
        private System.Windows.Forms.ToolStripMenuItem prijateSMS_notifyMenu;
        private System.Windows.Forms.ToolStripMenuItem odeslaneSMS_notifyMenu;
        private System.Windows.Forms.ToolStripMenuItem SMSzeSouboru_notifyMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem ukoncit_notifyIcon;
        private System.Windows.Forms.OpenFileDialog sendCSV_openFileDialog;
        private System.Windows.Forms.OpenFileDialog newSMS_openFileDialog;
        private System.Windows.Forms.SaveFileDialog newSMS_saveFileDialog;
        private System.Windows.Forms.ContextMenuStrip newSMS_messageContextMenu;
        private System.Windows.Forms.ToolStripMenuItem newSMS_messageCutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newSMS_messageCopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newSMS_messagePasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newSMS_messageDelMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private Calmera.Aweg.Client.NewTabControl tabControl;
        private System.Windows.Forms.TabPage newSMSPage;
        private System.Windows.Forms.CheckBox newSMS_DiacriticsCheckBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label newSMS_CountLabel;
        private System.Windows.Forms.CheckBox newSMS_ANumberCheckBox;
        private System.Windows.Forms.CheckBox newSMS_VoiceCheckBox;
        private System.Windows.Forms.Label newSMS_CharsLabel;
        private System.Windows.Forms.Label newSMS_MessageLabel;
        private System.Windows.Forms.Button newSMS_RemoveRecipientButton;
        private System.Windows.Forms.Button newSMS_RemoveAllRecipientsButton;
        private System.Windows.Forms.Button newSMS_AddRecipientButton;
        private System.Windows.Forms.CheckBox newSMS_ReportCheckBox;
        private System.Windows.Forms.ListBox newSMS_RecipientsList;
        private System.Windows.Forms.Button newSMS_SendButton;
        private System.Windows.Forms.ComboBox newSMS_NumbersBox;
        private System.Windows.Forms.ComboBox newSMS_RecipientsBox;
        private System.Windows.Forms.TextBox newSMS_MessageTextBox;
        private System.Windows.Forms.Label newSMS_PrecipientsLabel;
        private System.Windows.Forms.TabPage inboxPage;
        private System.Windows.Forms.ListView inbox_ListView;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.TabPage outboxPage;
        private System.Windows.Forms.ListView outbox_ListView;
        private System.Windows.Forms.ColumnHeader outbox_ListViewIconHeader;
        private System.Windows.Forms.ColumnHeader outbox_ListViewRecipientHeader;
        private System.Windows.Forms.ColumnHeader outbox_ListViewTextHeader;
        private System.Windows.Forms.ColumnHeader outbox_ListViewSendedDateHeader;
        private System.Windows.Forms.ColumnHeader outbox_ListViewSendedCountHeader;
        private System.Windows.Forms.ColumnHeader outbox_ListViewDeliveredDateHeader;
        private System.Windows.Forms.ColumnHeader outbox_ListViewDeliveredCountHeader;
        private System.Windows.Forms.TabPage sendCSVPage;
        private System.Windows.Forms.CheckBox sendCSV_DiacriticsCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label longSMSwarming_label;
        private System.Windows.Forms.Label CSVmessageCounter_label;
        private System.Windows.Forms.Label CSVpreview_label;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox sendCSV_SendRandomCheckBox;
        private System.Windows.Forms.ListView sendCSV_PreviewListView;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.CheckBox sendCSV_ANumberCheckBox;
        private System.Windows.Forms.CheckBox sendCSV_VoiceCheckBox;
        private System.Windows.Forms.CheckBox sendCSV_ReportCheckBox;
        private System.Windows.Forms.Button sendCSV_SendButton;
        private System.Windows.Forms.Button sendCSV_BrowseButton;
        private System.Windows.Forms.Label sendCSV_FileNameLabel;
        private System.Windows.Forms.TextBox sendCSV_FileNameTextBox;
        private System.Windows.Forms.OpenFileDialog toolsImport2_openFileDialog;
        private System.Windows.Forms.OpenFileDialog toolsImport3_openFileDialog;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.SaveFileDialog toolsExport3_saveFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
    }
}
