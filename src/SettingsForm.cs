/*
 * Edits connection, proxy and message-redirect settings in a two-tab dialog, writing them to the
 * shared Settings store and reconnecting the Backend on save. On Load, when the Backend is online,
 * it pulls name=value lines from the server into Settings, then snapshots five redirect-related
 * values into SettingsArrayOriginal before filling the controls. The control handlers keep
 * SettingsArrayChanged in step with the user's edits, and the receive-option and combo handlers
 * also write ToPC and SmsAvability straight into Settings. When Save is clicked, the two arrays
 * are passed to Helper.CompareConfigData. Saving copies the connection fields into Settings,
 * saves, sets DialogResult to OK and reconnects. While online, a redirect mode other than none
 * first needs an email or a number.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Form container for settings.
    /// </summary>
    public class SettingsForm : Form
    {
		/// <summary>
		/// Snapshot taken in SettingsForm_Load before the controls are filled. The slots are: 0
		/// ToPC as "True"/"False", 1 SmsAvability, 2 redirect mode ("0" none, "1" conditional, "2"
		/// permanent), 3 redirect email, 4 redirect number. It is not written again after Load.
		/// </summary>
		private string[] SettingsArrayOriginal = new string[5];
		/// <summary>
		/// Same five slots as SettingsArrayOriginal, seeded with the same values in Load and then
		/// overwritten by the control handlers. saveButton_Click reads slot 2 to decide whether
		/// redirect targets are required.
		/// </summary>
		private string[] SettingsArrayChanged = new string[5];

        /// <summary>
        /// Owns the tooltip created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private NewTabControl tabControl;
        private TabPage redirectingPage;
        private TabPage connectionPage;
        private GroupBox connection_groupBox;
        private Button connection_passwordChangeButton;
        private TextBox connection_addressTextBox;
        private TextBox connection_passwordTextBox;
        private TextBox connection_userNameTextBox;
        private Label connection_passwordLabel;
        private Label connection_userNameLabel;
        private Label connection_addressLabel;
        private Panel commandPanel;
        private Button cancelButton;
        private Button saveButton;
        private GroupBox connection_otherGroupBox;
        private CheckBox connection_detailsCheckBox;
        private GroupBox connection_proxyGroupBox;
        private TextBox connection_proxyAuthPasswordTextBox;
        private TextBox connection_proxyAuthUserNameTextBox;
        private Label connection_proxyAuthPasswordLabel;
        private Label connection_proxyAuthUserNameLabel;
        private CheckBox connection_proxyAuthCheckBox;
        private TextBox connection_proxyPortTextBox;
        private TextBox connection_proxyHostTextBox;
        private Label connection_proxyPortLabel;
        private Label connection_proxyHostLabel;
        private CheckBox connection_proxyEnableCheckBox;
        private Panel redirecting_panel;
        private GroupBox redirecting_numberGroupBox;
        private Label redirecting_numberInfoLabel;
        private TextBox redirecting_numberTextBox;
        private GroupBox redirecting_emailGroupBox;
        private Label redirecting_emailInfoLabel;
        private TextBox redirecting_emailTextBox;
        private GroupBox redirecting_groupBox;
        private RadioButton redirecting_conditionalRadioButton;
        private RadioButton redirecting_pernamentRadioButton;
        private RadioButton redirecting_noneRadioButton;
        private GroupBox prijemZprav_groupBox;
        private RadioButton tel_radioButton;
        private RadioButton PC_radioButton;
        private ComboBox SMSavailability_comboBox;
        private Label platnostSMS_label;
        /// <summary>
        /// Starts with the resource tooltips assigned in InitializeComponent. The MouseHover
        /// handlers replace the text for the receive-option controls with localized messages.
        /// </summary>
        private ToolTip toolTip1;
        private CheckBox connectionDetails_checkbox;
        private Label redirectingMail_validityLbl;
        private PictureBox emailKO;
        private PictureBox emailOK;

        #region Construction

        /// <summary>
        /// InitializeComponent builds the controls and subscribes Load and Shown, so server data is
        /// fetched when Load fires before the first display, not at construction.
        /// </summary>
        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enables the redirecting controls only when the backend is online.
        /// </summary>
        private void SettingsForm_Shown(object sender, EventArgs e)
        {
            // Only ever turns the redirect panel on. When offline, the panel keeps whatever
            // Enabled state InitializeComponent and its resources gave it.
            if (Backend.IsOnline)
                this.redirecting_panel.Enabled = true;
        }

        /// <summary>
        /// The credential boxes need both checkboxes ticked. With the proxy on and authentication
        /// off, host, port and the auth checkbox are enabled but user name and password stay
        /// disabled. Turning the proxy off disables all five, whatever the auth box says.
        /// </summary>
        private void connection_proxyEnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.connection_proxyHostTextBox.Enabled = this.connection_proxyEnableCheckBox.Checked;
            this.connection_proxyPortTextBox.Enabled = this.connection_proxyEnableCheckBox.Checked;
            this.connection_proxyAuthCheckBox.Enabled = this.connection_proxyEnableCheckBox.Checked;
            this.connection_proxyAuthUserNameTextBox.Enabled = this.connection_proxyAuthCheckBox.Checked && this.connection_proxyEnableCheckBox.Checked;
            this.connection_proxyAuthPasswordTextBox.Enabled = this.connection_proxyAuthCheckBox.Checked && this.connection_proxyEnableCheckBox.Checked;
        }

        /// <summary>
        /// Repeats the credential rule from the proxy handler, since either checkbox can change the
        /// outcome. Host and port are left alone here.
        /// </summary>
        private void connection_proxyAuthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.connection_proxyAuthUserNameTextBox.Enabled = this.connection_proxyAuthCheckBox.Checked && this.connection_proxyEnableCheckBox.Checked;
            this.connection_proxyAuthPasswordTextBox.Enabled = this.connection_proxyAuthCheckBox.Checked && this.connection_proxyEnableCheckBox.Checked;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Both branches write the same connection, proxy and display fields and then reconnect.
        /// They differ only in the guard, which applies when slot 2 is not "0" and the Backend is
        /// online. This handler does not copy the redirect mode, email or number into Settings;
        /// they reach Helper.CompareConfigData only through the two arrays.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            //--------------------------INVALID EMAIL OR PHONE NUMBER-----------------------------

                if (SettingsArrayChanged[2] != "0" && Backend.IsOnline == true)
                {
                    // With a redirect mode chosen, at least one of the two targets must be
                    // non-empty. Otherwise the info message is shown, nothing is saved and
                    // DialogResult stays unset, so the dialog stays open.
                    if (redirecting_emailTextBox.Text.Length > 0 || redirecting_numberTextBox.Text.Length > 0)
                    {
                        //---------------------------CONNECTION --------------------
                        Settings.ConnectionAddress = this.connection_addressTextBox.Text;
                        Settings.ConnectionUserName = this.connection_userNameTextBox.Text;
                        Settings.ConnectionPassword = this.connection_passwordTextBox.Text;

                        Settings.ProxyEnabled = this.connection_proxyEnableCheckBox.Checked;
                        Settings.ProxyHost = this.connection_proxyHostTextBox.Text;
                        Settings.ProxyPort = this.connection_proxyPortTextBox.Text;
                        Settings.ProxyAuthorized = this.connection_proxyAuthCheckBox.Checked;
                        Settings.ProxyUserName = this.connection_proxyAuthUserNameTextBox.Text;
                        Settings.ProxyPassword = this.connection_proxyAuthPasswordTextBox.Text;

                        Settings.ShowSendDetails = this.connection_detailsCheckBox.Checked;
                        Settings.ShowConnectionDetails = this.connectionDetails_checkbox.Checked;

                        Settings.Save();
                        // Settings has already been saved once. A true result from
                        // Helper.CompareConfigData saves again, and a false one shows the
                        // SettingProblemMessage warning. In both cases the dialog still closes and
                        // reconnects.
                        if (Helper.CompareConfigData(SettingsArrayOriginal, SettingsArrayChanged))
                        {
							Settings.Save();
                        }
                        else
                        {
                            MessageBox.Show(Localization.Messages.SettingProblemMessage, Localization.Messages.SettingNotSave, MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                        }
                        // Setting DialogResult closes a form shown with ShowDialog and reports OK
                        // to the caller. The Backend is then disconnected and connected again
                        // after the save.
                        this.DialogResult = DialogResult.OK;
                        Backend.Disconect();
                        Backend.Connect();
                    }
                    else 
                    {
                        // Reached only when online, with a mode other than none and both target
                        // boxes empty.
                        MessageBox.Show(Localization.Messages.RedirectionChoose, Localization.Messages.RedirectionActive, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    //---------------------------CONNECTION --------------------
                    Settings.ConnectionAddress = this.connection_addressTextBox.Text;
                    Settings.ConnectionUserName = this.connection_userNameTextBox.Text;
                    Settings.ConnectionPassword = this.connection_passwordTextBox.Text;

                    Settings.ProxyEnabled = this.connection_proxyEnableCheckBox.Checked;
                    Settings.ProxyHost = this.connection_proxyHostTextBox.Text;
                    Settings.ProxyPort = this.connection_proxyPortTextBox.Text;
                    Settings.ProxyAuthorized = this.connection_proxyAuthCheckBox.Checked;
                    Settings.ProxyUserName = this.connection_proxyAuthUserNameTextBox.Text;
                    Settings.ProxyPassword = this.connection_proxyAuthPasswordTextBox.Text;

                    Settings.ShowSendDetails = this.connection_detailsCheckBox.Checked;
                    Settings.ShowConnectionDetails = this.connectionDetails_checkbox.Checked;

                    Settings.Save();
                    // Same save-and-compare sequence as the guarded branch. When offline, this
                    // branch also runs with a redirect mode selected, without checking the target
                    // boxes.
                    if (Helper.CompareConfigData(SettingsArrayOriginal, SettingsArrayChanged))
                    {
						Settings.Save();
                    }
                    else
                    {
						MessageBox.Show(Localization.Messages.SettingProblemMessage, Localization.Messages.SettingNotSave, MessageBoxButtons.OK, MessageBoxIcon.Warning); ;
                    }
                    this.DialogResult = DialogResult.OK;
                    Backend.Disconect();
                    Backend.Connect();
                }
        }

        /// <summary>
        /// Fetches and maps server values into Settings, derives enabled states, snapshots, then
        /// fills the controls. Filling the controls raises their Changed handlers, which is why the
        /// snapshot has to come first.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            if (Backend.IsOnline)
            {
                // Each entry is read as name=value. Entries without '=' are skipped, and names not
                // listed fall to the default case.
                string[] pole = Helper.ReloadSettingsFromServer();
                string text = "";
                for (int i = 0; i < pole.Length; i++)
                {
                    if (pole[i].Contains("="))
                    {
                        // Keeps only the text before the first '='. For "U_smReceiveAT=1", IndexOf
                        // gives 13 and the length is 15, so Remove(13, 2) leaves "U_smReceiveAT".
                        string textSName = pole[i].Remove(pole[i].IndexOf("="), pole[i].Length - pole[i].IndexOf('='));
                        switch (textSName)
                        {
                            case "U_anumber":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                if (text != null || text != "")
                                {
                                    // A value starting with "420" gets a leading "+", so "420123"
                                    // is stored as "+420123".
                                    if (text.StartsWith("420"))
                                    {
                                        text = text.Insert(0, "+");
                                    }
                                    Settings.ANumber = text;
                                }
                                else
                                {
                                    Settings.ANumber = "";
                                }
                                break;
                            // Only the exact value "1" shows the OK icon and the AddressOK text.
                            // Anything else, including an empty value, shows the not-OK icon.
                            case "U_smForwardEmailValidity":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                if(text == "1")
                                {
                                    this.redirectingMail_validityLbl.Text = Localization.Messages.AddressOK;
                                    this.emailKO.Visible = false;
                                    this.emailOK.Visible = true;
                                }
                                else
                                {
                                    this.redirectingMail_validityLbl.Text = Localization.Messages.AddressNotOK;
                                    this.emailKO.Visible = true;
                                    this.emailOK.Visible = false;
                                }
                                break;
                            case "U_smATExpiry":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                Settings.SmsAvability = text;
                                break;
                            // Maps the server's forward type onto the mode numbers used by the
                            // radio buttons and slot 2: "MFO" to 1 (conditional), "MFU" to 2
                            // (permanent), and empty or any other text to 0 (none).
                            case "U_smForwardType":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                if (text == "")
                                    Settings.RedirectingIncomingMessages = 0;
                                else if (text == "MFU")
                                    Settings.RedirectingIncomingMessages = 2;
                                else if (text == "MFO")
                                    Settings.RedirectingIncomingMessages = 1;
                                else
                                    Settings.RedirectingIncomingMessages = 0;
                                break;
                            case "U_smForwardTargetNo":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                // Percent-escapes are decoded, so "a%40b" becomes "a@b".
                                text = System.Uri.UnescapeDataString(text);
                                Settings.RedirectingNumber = text;
                                break;
                            case "U_smForwardTargetEmail":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                text = System.Uri.UnescapeDataString(text);
                                Settings.RedirectingEmail = text;
                                break;
                            // ToPC is true only for the exact value "1".
                            case "U_smReceiveAT":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                if (text == "1")
                                    Settings.ToPC = true;
                                else
                                    Settings.ToPC = false;
                                break;
                            case "S_smATExpiryList":
                                text = Helper.RemoveTextBeforeEqualSing(pole[i]);
                                // The server separates options with '/', while Settings and the
                                // combo box use ';'. "1/2/3" becomes "1;2;3;" and then loses the
                                // trailing ';'. An empty value yields an empty string.
                                string[] atList = text.Split('/');
                                text = "";
                                for (int j = 0; j < atList.Length; j++)
                                {
                                    text += (atList[j] + ";");
                                }
                                text = text.Remove(text.Length - 1);
                                Settings.SMSAvabilityList = text;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // The phone option is usable only when a number is known. This runs whether or not the
            // server was reached, so the stored ANumber decides when offline.
            if (Settings.ANumber == "")
            {
                this.tel_radioButton.Enabled = false;
            }
            else
            {
                this.tel_radioButton.Enabled = true;
            }

            // With a stored mode other than none, the target boxes start disabled here. The
            // redirect radio handlers and tabControl_SelectedIndexChanged may set their Enabled
            // state again.
            if (Settings.RedirectingIncomingMessages != 0)
            {
                this.redirecting_emailTextBox.Enabled = false;
                this.redirecting_numberTextBox.Enabled = false;
            }
            else
            {
                this.redirecting_emailTextBox.Enabled = true;
                this.redirecting_numberTextBox.Enabled = true;
            }
            try
            {
				// A null value makes ToString throw. The catch then leaves that slot, the rest of
				// SettingsArrayOriginal and all of SettingsArrayChanged unset.
				this.SettingsArrayOriginal[0] = Settings.ToPC.ToString();
				this.SettingsArrayOriginal[1] = Settings.SmsAvability.ToString();
				this.SettingsArrayOriginal[2] = Settings.RedirectingIncomingMessages.ToString();
				this.SettingsArrayOriginal[3] = Settings.RedirectingEmail.ToString();
				this.SettingsArrayOriginal[4] = Settings.RedirectingNumber.ToString();

				this.SettingsArrayChanged[0] = Settings.ToPC.ToString();
				this.SettingsArrayChanged[1] = Settings.SmsAvability.ToString();
				this.SettingsArrayChanged[2] = Settings.RedirectingIncomingMessages.ToString();
				this.SettingsArrayChanged[3] = Settings.RedirectingEmail.ToString();
				this.SettingsArrayChanged[4] = Settings.RedirectingNumber.ToString();
            }
            catch
            {
                //No config settings
            }

            //---------------------------CONNECTION --------------------
            this.connection_addressTextBox.Text = Settings.ConnectionAddress;
            this.connection_userNameTextBox.Text = Settings.ConnectionUserName;
            this.connection_passwordTextBox.Text = Settings.ConnectionPassword;

            this.connection_proxyEnableCheckBox.Checked = Settings.ProxyEnabled;
            this.connection_proxyHostTextBox.Text = Settings.ProxyHost;
            this.connection_proxyPortTextBox.Text = Settings.ProxyPort;
            this.connection_proxyAuthCheckBox.Checked = Settings.ProxyAuthorized;
            this.connection_proxyAuthUserNameTextBox.Text = Settings.ProxyUserName;
            this.connection_proxyAuthPasswordTextBox.Text = Settings.ProxyPassword;

            //---------------------REDIRECTING INCOMING MESSAGES--------------
            switch (Settings.RedirectingIncomingMessages)
            {
                // redirecting_noneRadioButton is already checked by InitializeComponent, so case 0
                // raises no event and slot 2 keeps its snapshot value. Cases 1 and 2 raise the
                // mode handlers.
                case 0://None
                    this.redirecting_noneRadioButton.Checked = true;
                    break;
                case 1://Conditional
                    this.redirecting_conditionalRadioButton.Checked = true;
                    break;
                case 2://Pernament
                    this.redirecting_pernamentRadioButton.Checked = true;
                    break;

                default:
                    break;
            }

            // Setting these controls fires their handlers, which write Settings and
            // SettingsArrayChanged with the values just snapshotted. A null SMSAvabilityList (never
            // online) leaves the list empty, so the other controls still get their values.
            try
            {
                if (Settings.ToPC == true)
                {
                    // The PC and tel handlers both derive everything from PC_radioButton.Checked.
                    // Whichever event fires, the redirect group boxes, the combo box,
                    // Settings.ToPC and slot 0 end up matching the PC button.
                    this.PC_radioButton.Checked = true;
                }
                else
                {
                    this.tel_radioButton.Checked = true;
                }
                // The items from the designer resources are replaced by the list held in Settings,
                // split on ';' to undo the joining done in the server loop.
                this.SMSavailability_comboBox.Items.Clear();
                string[] SMSdostupnostList = Settings.SMSAvabilityList == null ? new string[0] : Settings.SMSAvabilityList.Split(';');
                for (int i = 0; i < SMSdostupnostList.Length; i++)
                {
                    this.SMSavailability_comboBox.Items.Add(SMSdostupnostList[i]);
                }
                // Assigning Text selects a matching item if there is one. That raises
                // SelectedValueChanged, which copies the item into slot 1 and
                // Settings.SmsAvability.
                this.SMSavailability_comboBox.Text = Settings.SmsAvability;
                this.redirecting_emailTextBox.Text = Settings.RedirectingEmail;
                this.redirecting_numberTextBox.Text = Settings.RedirectingNumber;
                if (!string.IsNullOrEmpty(Settings.ANumber))
                {
                    // Covers a number loaded from stored settings when offline. A value already
                    // starting with "+" fails StartsWith("420") and is left untouched.
                    if(Settings.ANumber.StartsWith("420"))
                    {
                        Settings.ANumber = Settings.ANumber.Insert(0, "+");
                    }
                    // Appends the number to the resource text, e.g. " (+420123).".
                    this.tel_radioButton.Text += " (" + Settings.ANumber + ").";
                }

                //---------------------OTHER --------------------
                if (Settings.ShowSendDetails)
                    this.connection_detailsCheckBox.Checked = true;
                else
                    this.connection_detailsCheckBox.Checked = false;

                if (Settings.ShowConnectionDetails)
                    this.connectionDetails_checkbox.Checked = true;
                else
                    this.connectionDetails_checkbox.Checked = false;

                // Sets the receive option again after the other controls are filled, so the
                // redirect group boxes and combo box end in the state ToPC calls for.
                if (Settings.ToPC == true)
                {
                    this.PC_radioButton.Checked = true;
                }
                else
                {
                    this.tel_radioButton.Checked = true;
                }
            }
            catch
            {
                //No config settings
            }
        }
        /// <summary>
        /// Each hover overwrites the designer tooltip with a localized message.
        /// </summary>
        private void PC_radioButton_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.PC_radioButton, Localization.Messages.SettingMessage1);
        }

        private void tel_radioButton_MouseHover(object sender, EventArgs e)
        {
            // The message stores line breaks as the two characters backslash and n. They are
            // turned into real line breaks before display.
            this.toolTip1.SetToolTip(this.tel_radioButton, Localization.Messages.SettingMessage2.Replace(@"\n", Environment.NewLine));
        }

        private void SMSavailability_comboBox_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.SMSavailability_comboBox, Localization.Messages.SettingMessage3);
        }

        private void platnostSMS_label_MouseHover(object sender, EventArgs e)
        {
            this.toolTip1.SetToolTip(this.platnostSMS_label, Localization.Messages.SettingMessage4);
        }

        #endregion

        /// <summary>
        /// Settings.ToPC changes as soon as this control does, before Save, and Cancel does not
        /// restore it. Slot 0 uses "True"/"False", matching the text bool.ToString() put in the
        /// snapshot.
        /// </summary>
        private void PC_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (PC_radioButton.Checked)
            {
                Settings.ToPC = true;
                SettingsArrayChanged[0] = "True";
                this.redirecting_groupBox.Enabled = true;
                this.redirecting_numberGroupBox.Enabled = true;
                this.redirecting_emailGroupBox.Enabled = true;
                this.SMSavailability_comboBox.Enabled = true;
            }
            else
            {
                Settings.ToPC = false;
                SettingsArrayChanged[0] = "False";
                this.redirecting_groupBox.Enabled = false;
                this.redirecting_numberGroupBox.Enabled = false;
                this.redirecting_emailGroupBox.Enabled = false;
                this.SMSavailability_comboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Reads PC_radioButton rather than its own button, so it gives the same result as
        /// PC_radioButton_CheckedChanged whichever of the pair raised the event.
        /// </summary>
        private void tel_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!PC_radioButton.Checked)
            {
                Settings.ToPC = false;
                SettingsArrayChanged[0] = "False";
                this.redirecting_groupBox.Enabled = false;
                this.redirecting_numberGroupBox.Enabled = false;
                this.redirecting_emailGroupBox.Enabled = false;
                this.SMSavailability_comboBox.Enabled = false;
            }
            else
            {
                Settings.ToPC = true;
                SettingsArrayChanged[0] = "True";
                this.redirecting_groupBox.Enabled = true;
                this.redirecting_numberGroupBox.Enabled = true;
                this.redirecting_emailGroupBox.Enabled = true;
                this.SMSavailability_comboBox.Enabled = true;
            }
        }



        /// <summary>
        /// Copies the chosen list item into both slot 1 and Settings.SmsAvability, so the in-memory
        /// setting changes before Save.
        /// </summary>
        private void SMSavailability_comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            SettingsArrayChanged[1] = this.SMSavailability_comboBox.SelectedItem.ToString();
            Settings.SmsAvability = this.SMSavailability_comboBox.SelectedItem.ToString();
        }

        /// <summary>
        /// Runs on every text change, so slot 3 always holds the box's current text, untrimmed.
        /// </summary>
        private void redirecting_emailTextBox_TextChanged(object sender, EventArgs e)
        {
            SettingsArrayChanged[3] = this.redirecting_emailTextBox.Text;
        }

        /// <summary>
        /// Keeps slot 4 equal to the current number text, untrimmed.
        /// </summary>
        private void redirecting_numberTextBox_TextChanged(object sender, EventArgs e)
        {
            SettingsArrayChanged[4] = this.redirecting_numberTextBox.Text;
        }

        /// <summary>
        /// These three handlers write their mode without reading Checked, so they also run when
        /// their button is cleared. The last one to run decides slot 2 and the text boxes' Enabled
        /// state.
        /// </summary>
        private void redirecting_pernamentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.SettingsArrayChanged[2] = "2";
            this.redirecting_emailTextBox.Enabled = true;
            this.redirecting_numberTextBox.Enabled = true;
        }

        private void redirecting_conditionalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.SettingsArrayChanged[2] = "1";
            this.redirecting_emailTextBox.Enabled = true;
            this.redirecting_numberTextBox.Enabled = true;
        }

        private void redirecting_noneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.SettingsArrayChanged[2] = "0";
            this.redirecting_emailTextBox.Enabled = false;
            this.redirecting_numberTextBox.Enabled = false;
        }

        /// <summary>
        /// Index 1 is the redirect page, the second page added to the tab control. When offline,
        /// the warning appears every time that page is selected. The target boxes are enabled only
        /// when none is not checked.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl.SelectedIndex == 1)
            {
                if (!Backend.IsOnline)        
                    MessageBox.Show(this, Localization.Messages.RedirectSettingWarning, Localization.Messages.RedirectSettingWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (this.redirecting_noneRadioButton.Checked)
                {
                    this.redirecting_emailTextBox.Enabled = false;
                    this.redirecting_numberTextBox.Enabled = false;
                }
                else
                {
                    this.redirecting_emailTextBox.Enabled = true;
                    this.redirecting_numberTextBox.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Opens the profile web page chosen by AppVersion.Company through Process.Start. A company
        /// value matching none of the three cases does nothing.
        /// </summary>
        private void connection_passwordChangeButton_Click(object sender, EventArgs e)
        {
            if (AppVersion.Company == "Calmera")
            {
                System.Diagnostics.Process.Start("https://aweg3.vendor.example/profil/");
            }
            else if (AppVersion.Company == "TalvoZo")
            {
                System.Diagnostics.Process.Start("https://aweg.operator.example/profil/");
            }
            else if (AppVersion.Company == "Vallania")
            {
                System.Diagnostics.Process.Start("https://sms.provider.example/");
            }
        }

        #region Designer

        /// <summary>
        /// Disposes the components container, and with it the tooltip, only on explicit disposal.
        /// The base Form then disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, applies layout and text from the form's resources, nests the
        /// controls into pages and group boxes, and subscribes the event handlers. Layout stays
        /// suspended until the end. redirecting_noneRadioButton starts checked here, which Load
        /// relies on for mode 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            this.commandPanel = new Panel();
            this.cancelButton = new Button();
            this.saveButton = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.tabControl = new NewTabControl();
            this.connectionPage = new TabPage();
            this.connection_proxyGroupBox = new GroupBox();
            this.connection_proxyAuthPasswordTextBox = new TextBox();
            this.connection_proxyAuthUserNameTextBox = new TextBox();
            this.connection_proxyAuthPasswordLabel = new Label();
            this.connection_proxyAuthUserNameLabel = new Label();
            this.connection_proxyAuthCheckBox = new CheckBox();
            this.connection_proxyPortTextBox = new TextBox();
            this.connection_proxyHostTextBox = new TextBox();
            this.connection_proxyPortLabel = new Label();
            this.connection_proxyHostLabel = new Label();
            this.connection_proxyEnableCheckBox = new CheckBox();
            this.connection_otherGroupBox = new GroupBox();
            this.connectionDetails_checkbox = new CheckBox();
            this.connection_detailsCheckBox = new CheckBox();
            this.connection_groupBox = new GroupBox();
            this.connection_passwordChangeButton = new Button();
            this.connection_addressTextBox = new TextBox();
            this.connection_passwordTextBox = new TextBox();
            this.connection_userNameTextBox = new TextBox();
            this.connection_passwordLabel = new Label();
            this.connection_userNameLabel = new Label();
            this.connection_addressLabel = new Label();
            this.redirectingPage = new TabPage();
            this.redirecting_panel = new Panel();
            this.prijemZprav_groupBox = new GroupBox();
            this.SMSavailability_comboBox = new ComboBox();
            this.platnostSMS_label = new Label();
            this.tel_radioButton = new RadioButton();
            this.PC_radioButton = new RadioButton();
            this.redirecting_numberGroupBox = new GroupBox();
            this.redirecting_numberInfoLabel = new Label();
            this.redirecting_numberTextBox = new TextBox();
            this.redirecting_emailGroupBox = new GroupBox();
            this.emailKO = new PictureBox();
            this.redirectingMail_validityLbl = new Label();
            this.redirecting_emailInfoLabel = new Label();
            this.redirecting_emailTextBox = new TextBox();
            this.emailOK = new PictureBox();
            this.redirecting_groupBox = new GroupBox();
            this.redirecting_conditionalRadioButton = new RadioButton();
            this.redirecting_pernamentRadioButton = new RadioButton();
            this.redirecting_noneRadioButton = new RadioButton();
            this.commandPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.connectionPage.SuspendLayout();
            this.connection_proxyGroupBox.SuspendLayout();
            this.connection_otherGroupBox.SuspendLayout();
            this.connection_groupBox.SuspendLayout();
            this.redirectingPage.SuspendLayout();
            this.redirecting_panel.SuspendLayout();
            this.prijemZprav_groupBox.SuspendLayout();
            this.redirecting_numberGroupBox.SuspendLayout();
            this.redirecting_emailGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.emailKO)).BeginInit();
            ((ISupportInitialize)(this.emailOK)).BeginInit();
            this.redirecting_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // commandPanel
            // 
            resources.ApplyResources(this.commandPanel, "commandPanel");
            this.commandPanel.Controls.Add(this.cancelButton);
            this.commandPanel.Controls.Add(this.saveButton);
            this.commandPanel.Name = "commandPanel";
            this.toolTip1.SetToolTip(this.commandPanel, resources.GetString("commandPanel.ToolTip"));
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.toolTip1.SetToolTip(this.cancelButton, resources.GetString("cancelButton.ToolTip"));
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.toolTip1.SetToolTip(this.saveButton, resources.GetString("saveButton.ToolTip"));
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new EventHandler(this.saveButton_Click);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.connectionPage);
            this.tabControl.Controls.Add(this.redirectingPage);
            this.tabControl.ForeColorSelected = Color.Black;
            this.tabControl.HeaderDarkColor = Color.FromArgb(173, 209, 255);
            this.tabControl.HeaderLightColor = Color.White;
            this.tabControl.HeaderLineColor = Color.FromArgb(101, 147, 207);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedDarkColor = Color.FromArgb(255, 171, 63);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedLightColor = Color.FromArgb(200, 230, 238, 249);
            this.tabControl.SizeMode = TabSizeMode.Fixed;
            this.tabControl.Style = NewTabControlStyle.Custom;
            this.tabControl.TextAligment = StringAlignment.Center;
            this.tabControl.TextFormatFlags = StringFormatFlags.LineLimit;
            this.tabControl.TextLineAligment = StringAlignment.Center;
            this.toolTip1.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // connectionPage
            // 
            resources.ApplyResources(this.connectionPage, "connectionPage");
            this.connectionPage.BackColor = Color.Transparent;
            this.connectionPage.Controls.Add(this.connection_proxyGroupBox);
            this.connectionPage.Controls.Add(this.connection_otherGroupBox);
            this.connectionPage.Controls.Add(this.connection_groupBox);
            this.connectionPage.Name = "connectionPage";
            this.toolTip1.SetToolTip(this.connectionPage, resources.GetString("connectionPage.ToolTip"));
            this.connectionPage.UseVisualStyleBackColor = true;
            // 
            // connection_proxyGroupBox
            // 
            resources.ApplyResources(this.connection_proxyGroupBox, "connection_proxyGroupBox");
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyAuthPasswordTextBox);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyAuthUserNameTextBox);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyAuthPasswordLabel);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyAuthUserNameLabel);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyAuthCheckBox);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyPortTextBox);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyHostTextBox);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyPortLabel);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyHostLabel);
            this.connection_proxyGroupBox.Controls.Add(this.connection_proxyEnableCheckBox);
            this.connection_proxyGroupBox.Name = "connection_proxyGroupBox";
            this.connection_proxyGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.connection_proxyGroupBox, resources.GetString("connection_proxyGroupBox.ToolTip"));
            // 
            // connection_proxyAuthPasswordTextBox
            // 
            resources.ApplyResources(this.connection_proxyAuthPasswordTextBox, "connection_proxyAuthPasswordTextBox");
            this.connection_proxyAuthPasswordTextBox.Name = "connection_proxyAuthPasswordTextBox";
            this.toolTip1.SetToolTip(this.connection_proxyAuthPasswordTextBox, resources.GetString("connection_proxyAuthPasswordTextBox.ToolTip"));
            this.connection_proxyAuthPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // connection_proxyAuthUserNameTextBox
            // 
            resources.ApplyResources(this.connection_proxyAuthUserNameTextBox, "connection_proxyAuthUserNameTextBox");
            this.connection_proxyAuthUserNameTextBox.Name = "connection_proxyAuthUserNameTextBox";
            this.toolTip1.SetToolTip(this.connection_proxyAuthUserNameTextBox, resources.GetString("connection_proxyAuthUserNameTextBox.ToolTip"));
            // 
            // connection_proxyAuthPasswordLabel
            // 
            resources.ApplyResources(this.connection_proxyAuthPasswordLabel, "connection_proxyAuthPasswordLabel");
            this.connection_proxyAuthPasswordLabel.Name = "connection_proxyAuthPasswordLabel";
            this.toolTip1.SetToolTip(this.connection_proxyAuthPasswordLabel, resources.GetString("connection_proxyAuthPasswordLabel.ToolTip"));
            // 
            // connection_proxyAuthUserNameLabel
            // 
            resources.ApplyResources(this.connection_proxyAuthUserNameLabel, "connection_proxyAuthUserNameLabel");
            this.connection_proxyAuthUserNameLabel.Name = "connection_proxyAuthUserNameLabel";
            this.toolTip1.SetToolTip(this.connection_proxyAuthUserNameLabel, resources.GetString("connection_proxyAuthUserNameLabel.ToolTip"));
            // 
            // connection_proxyAuthCheckBox
            // 
            resources.ApplyResources(this.connection_proxyAuthCheckBox, "connection_proxyAuthCheckBox");
            this.connection_proxyAuthCheckBox.Name = "connection_proxyAuthCheckBox";
            this.toolTip1.SetToolTip(this.connection_proxyAuthCheckBox, resources.GetString("connection_proxyAuthCheckBox.ToolTip"));
            this.connection_proxyAuthCheckBox.UseVisualStyleBackColor = true;
            this.connection_proxyAuthCheckBox.CheckedChanged += new EventHandler(this.connection_proxyAuthCheckBox_CheckedChanged);
            // 
            // connection_proxyPortTextBox
            // 
            resources.ApplyResources(this.connection_proxyPortTextBox, "connection_proxyPortTextBox");
            this.connection_proxyPortTextBox.Name = "connection_proxyPortTextBox";
            this.toolTip1.SetToolTip(this.connection_proxyPortTextBox, resources.GetString("connection_proxyPortTextBox.ToolTip"));
            // 
            // connection_proxyHostTextBox
            // 
            resources.ApplyResources(this.connection_proxyHostTextBox, "connection_proxyHostTextBox");
            this.connection_proxyHostTextBox.Name = "connection_proxyHostTextBox";
            this.toolTip1.SetToolTip(this.connection_proxyHostTextBox, resources.GetString("connection_proxyHostTextBox.ToolTip"));
            // 
            // connection_proxyPortLabel
            // 
            resources.ApplyResources(this.connection_proxyPortLabel, "connection_proxyPortLabel");
            this.connection_proxyPortLabel.Name = "connection_proxyPortLabel";
            this.toolTip1.SetToolTip(this.connection_proxyPortLabel, resources.GetString("connection_proxyPortLabel.ToolTip"));
            // 
            // connection_proxyHostLabel
            // 
            resources.ApplyResources(this.connection_proxyHostLabel, "connection_proxyHostLabel");
            this.connection_proxyHostLabel.Name = "connection_proxyHostLabel";
            this.toolTip1.SetToolTip(this.connection_proxyHostLabel, resources.GetString("connection_proxyHostLabel.ToolTip"));
            // 
            // connection_proxyEnableCheckBox
            // 
            resources.ApplyResources(this.connection_proxyEnableCheckBox, "connection_proxyEnableCheckBox");
            this.connection_proxyEnableCheckBox.Name = "connection_proxyEnableCheckBox";
            this.toolTip1.SetToolTip(this.connection_proxyEnableCheckBox, resources.GetString("connection_proxyEnableCheckBox.ToolTip"));
            this.connection_proxyEnableCheckBox.UseVisualStyleBackColor = true;
            this.connection_proxyEnableCheckBox.CheckedChanged += new EventHandler(this.connection_proxyEnableCheckBox_CheckedChanged);
            // 
            // connection_otherGroupBox
            // 
            resources.ApplyResources(this.connection_otherGroupBox, "connection_otherGroupBox");
            this.connection_otherGroupBox.Controls.Add(this.connectionDetails_checkbox);
            this.connection_otherGroupBox.Controls.Add(this.connection_detailsCheckBox);
            this.connection_otherGroupBox.Name = "connection_otherGroupBox";
            this.connection_otherGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.connection_otherGroupBox, resources.GetString("connection_otherGroupBox.ToolTip"));
            // 
            // connectionDetails_checkbox
            // 
            resources.ApplyResources(this.connectionDetails_checkbox, "connectionDetails_checkbox");
            this.connectionDetails_checkbox.Name = "connectionDetails_checkbox";
            this.toolTip1.SetToolTip(this.connectionDetails_checkbox, resources.GetString("connectionDetails_checkbox.ToolTip"));
            this.connectionDetails_checkbox.UseVisualStyleBackColor = true;
            // 
            // connection_detailsCheckBox
            // 
            resources.ApplyResources(this.connection_detailsCheckBox, "connection_detailsCheckBox");
            this.connection_detailsCheckBox.Name = "connection_detailsCheckBox";
            this.toolTip1.SetToolTip(this.connection_detailsCheckBox, resources.GetString("connection_detailsCheckBox.ToolTip"));
            this.connection_detailsCheckBox.UseVisualStyleBackColor = true;
            // 
            // connection_groupBox
            // 
            resources.ApplyResources(this.connection_groupBox, "connection_groupBox");
            this.connection_groupBox.Controls.Add(this.connection_passwordChangeButton);
            this.connection_groupBox.Controls.Add(this.connection_addressTextBox);
            this.connection_groupBox.Controls.Add(this.connection_passwordTextBox);
            this.connection_groupBox.Controls.Add(this.connection_userNameTextBox);
            this.connection_groupBox.Controls.Add(this.connection_passwordLabel);
            this.connection_groupBox.Controls.Add(this.connection_userNameLabel);
            this.connection_groupBox.Controls.Add(this.connection_addressLabel);
            this.connection_groupBox.Name = "connection_groupBox";
            this.connection_groupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.connection_groupBox, resources.GetString("connection_groupBox.ToolTip"));
            // 
            // connection_passwordChangeButton
            // 
            resources.ApplyResources(this.connection_passwordChangeButton, "connection_passwordChangeButton");
            this.connection_passwordChangeButton.Name = "connection_passwordChangeButton";
            this.toolTip1.SetToolTip(this.connection_passwordChangeButton, resources.GetString("connection_passwordChangeButton.ToolTip"));
            this.connection_passwordChangeButton.UseVisualStyleBackColor = true;
            this.connection_passwordChangeButton.Click += new EventHandler(this.connection_passwordChangeButton_Click);
            // 
            // connection_addressTextBox
            // 
            resources.ApplyResources(this.connection_addressTextBox, "connection_addressTextBox");
            this.connection_addressTextBox.Name = "connection_addressTextBox";
            this.toolTip1.SetToolTip(this.connection_addressTextBox, resources.GetString("connection_addressTextBox.ToolTip"));
            // 
            // connection_passwordTextBox
            // 
            resources.ApplyResources(this.connection_passwordTextBox, "connection_passwordTextBox");
            this.connection_passwordTextBox.Name = "connection_passwordTextBox";
            this.toolTip1.SetToolTip(this.connection_passwordTextBox, resources.GetString("connection_passwordTextBox.ToolTip"));
            this.connection_passwordTextBox.UseSystemPasswordChar = true;
            // 
            // connection_userNameTextBox
            // 
            resources.ApplyResources(this.connection_userNameTextBox, "connection_userNameTextBox");
            this.connection_userNameTextBox.Name = "connection_userNameTextBox";
            this.toolTip1.SetToolTip(this.connection_userNameTextBox, resources.GetString("connection_userNameTextBox.ToolTip"));
            // 
            // connection_passwordLabel
            // 
            resources.ApplyResources(this.connection_passwordLabel, "connection_passwordLabel");
            this.connection_passwordLabel.Name = "connection_passwordLabel";
            this.toolTip1.SetToolTip(this.connection_passwordLabel, resources.GetString("connection_passwordLabel.ToolTip"));
            // 
            // connection_userNameLabel
            // 
            resources.ApplyResources(this.connection_userNameLabel, "connection_userNameLabel");
            this.connection_userNameLabel.Name = "connection_userNameLabel";
            this.toolTip1.SetToolTip(this.connection_userNameLabel, resources.GetString("connection_userNameLabel.ToolTip"));
            // 
            // connection_addressLabel
            // 
            resources.ApplyResources(this.connection_addressLabel, "connection_addressLabel");
            this.connection_addressLabel.Name = "connection_addressLabel";
            this.toolTip1.SetToolTip(this.connection_addressLabel, resources.GetString("connection_addressLabel.ToolTip"));
            // 
            // redirectingPage
            // 
            resources.ApplyResources(this.redirectingPage, "redirectingPage");
            this.redirectingPage.BackColor = Color.Transparent;
            this.redirectingPage.Controls.Add(this.redirecting_panel);
            this.redirectingPage.Name = "redirectingPage";
            this.toolTip1.SetToolTip(this.redirectingPage, resources.GetString("redirectingPage.ToolTip"));
            this.redirectingPage.UseVisualStyleBackColor = true;
            // 
            // redirecting_panel
            // 
            resources.ApplyResources(this.redirecting_panel, "redirecting_panel");
            this.redirecting_panel.Controls.Add(this.prijemZprav_groupBox);
            this.redirecting_panel.Controls.Add(this.redirecting_numberGroupBox);
            this.redirecting_panel.Controls.Add(this.redirecting_emailGroupBox);
            this.redirecting_panel.Controls.Add(this.redirecting_groupBox);
            this.redirecting_panel.Name = "redirecting_panel";
            this.toolTip1.SetToolTip(this.redirecting_panel, resources.GetString("redirecting_panel.ToolTip"));
            // 
            // prijemZprav_groupBox
            // 
            resources.ApplyResources(this.prijemZprav_groupBox, "prijemZprav_groupBox");
            this.prijemZprav_groupBox.Controls.Add(this.SMSavailability_comboBox);
            this.prijemZprav_groupBox.Controls.Add(this.platnostSMS_label);
            this.prijemZprav_groupBox.Controls.Add(this.tel_radioButton);
            this.prijemZprav_groupBox.Controls.Add(this.PC_radioButton);
            this.prijemZprav_groupBox.Name = "prijemZprav_groupBox";
            this.prijemZprav_groupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.prijemZprav_groupBox, resources.GetString("prijemZprav_groupBox.ToolTip"));
            // 
            // SMSavailability_comboBox
            // 
            resources.ApplyResources(this.SMSavailability_comboBox, "SMSavailability_comboBox");
            this.SMSavailability_comboBox.FormattingEnabled = true;
            this.SMSavailability_comboBox.Items.AddRange(new object[] {
            resources.GetString("SMSavailability_comboBox.Items"),
            resources.GetString("SMSavailability_comboBox.Items1"),
            resources.GetString("SMSavailability_comboBox.Items2"),
            resources.GetString("SMSavailability_comboBox.Items3")});
            this.SMSavailability_comboBox.Name = "SMSavailability_comboBox";
            this.toolTip1.SetToolTip(this.SMSavailability_comboBox, resources.GetString("SMSavailability_comboBox.ToolTip"));
            this.SMSavailability_comboBox.SelectedValueChanged += new EventHandler(this.SMSavailability_comboBox_SelectedValueChanged);
            this.SMSavailability_comboBox.MouseHover += new EventHandler(this.SMSavailability_comboBox_MouseHover);
            // 
            // platnostSMS_label
            // 
            resources.ApplyResources(this.platnostSMS_label, "platnostSMS_label");
            this.platnostSMS_label.Name = "platnostSMS_label";
            this.toolTip1.SetToolTip(this.platnostSMS_label, resources.GetString("platnostSMS_label.ToolTip"));
            this.platnostSMS_label.MouseHover += new EventHandler(this.platnostSMS_label_MouseHover);
            // 
            // tel_radioButton
            // 
            resources.ApplyResources(this.tel_radioButton, "tel_radioButton");
            this.tel_radioButton.Name = "tel_radioButton";
            this.tel_radioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.tel_radioButton, resources.GetString("tel_radioButton.ToolTip"));
            this.tel_radioButton.UseVisualStyleBackColor = true;
            this.tel_radioButton.CheckedChanged += new EventHandler(this.tel_radioButton_CheckedChanged);
            this.tel_radioButton.MouseHover += new EventHandler(this.tel_radioButton_MouseHover);
            // 
            // PC_radioButton
            // 
            resources.ApplyResources(this.PC_radioButton, "PC_radioButton");
            this.PC_radioButton.Name = "PC_radioButton";
            this.PC_radioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.PC_radioButton, resources.GetString("PC_radioButton.ToolTip"));
            this.PC_radioButton.UseVisualStyleBackColor = true;
            this.PC_radioButton.CheckedChanged += new EventHandler(this.PC_radioButton_CheckedChanged);
            this.PC_radioButton.MouseHover += new EventHandler(this.PC_radioButton_MouseHover);
            // 
            // redirecting_numberGroupBox
            // 
            resources.ApplyResources(this.redirecting_numberGroupBox, "redirecting_numberGroupBox");
            this.redirecting_numberGroupBox.Controls.Add(this.redirecting_numberInfoLabel);
            this.redirecting_numberGroupBox.Controls.Add(this.redirecting_numberTextBox);
            this.redirecting_numberGroupBox.Name = "redirecting_numberGroupBox";
            this.redirecting_numberGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.redirecting_numberGroupBox, resources.GetString("redirecting_numberGroupBox.ToolTip"));
            // 
            // redirecting_numberInfoLabel
            // 
            resources.ApplyResources(this.redirecting_numberInfoLabel, "redirecting_numberInfoLabel");
            this.redirecting_numberInfoLabel.Name = "redirecting_numberInfoLabel";
            this.toolTip1.SetToolTip(this.redirecting_numberInfoLabel, resources.GetString("redirecting_numberInfoLabel.ToolTip"));
            // 
            // redirecting_numberTextBox
            // 
            resources.ApplyResources(this.redirecting_numberTextBox, "redirecting_numberTextBox");
            this.redirecting_numberTextBox.Name = "redirecting_numberTextBox";
            this.toolTip1.SetToolTip(this.redirecting_numberTextBox, resources.GetString("redirecting_numberTextBox.ToolTip"));
            this.redirecting_numberTextBox.TextChanged += new EventHandler(this.redirecting_numberTextBox_TextChanged);
            // 
            // redirecting_emailGroupBox
            // 
            resources.ApplyResources(this.redirecting_emailGroupBox, "redirecting_emailGroupBox");
            this.redirecting_emailGroupBox.Controls.Add(this.emailKO);
            this.redirecting_emailGroupBox.Controls.Add(this.redirectingMail_validityLbl);
            this.redirecting_emailGroupBox.Controls.Add(this.redirecting_emailInfoLabel);
            this.redirecting_emailGroupBox.Controls.Add(this.redirecting_emailTextBox);
            this.redirecting_emailGroupBox.Controls.Add(this.emailOK);
            this.redirecting_emailGroupBox.Name = "redirecting_emailGroupBox";
            this.redirecting_emailGroupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.redirecting_emailGroupBox, resources.GetString("redirecting_emailGroupBox.ToolTip"));
            // 
            // emailKO
            // 
            resources.ApplyResources(this.emailKO, "emailKO");
            this.emailKO.Image = Properties.Resources.emailKO;
            this.emailKO.Name = "emailKO";
            this.emailKO.TabStop = false;
            this.toolTip1.SetToolTip(this.emailKO, resources.GetString("emailKO.ToolTip"));
            // 
            // redirectingMail_validityLbl
            // 
            resources.ApplyResources(this.redirectingMail_validityLbl, "redirectingMail_validityLbl");
            this.redirectingMail_validityLbl.Name = "redirectingMail_validityLbl";
            this.toolTip1.SetToolTip(this.redirectingMail_validityLbl, resources.GetString("redirectingMail_validityLbl.ToolTip"));
            // 
            // redirecting_emailInfoLabel
            // 
            resources.ApplyResources(this.redirecting_emailInfoLabel, "redirecting_emailInfoLabel");
            this.redirecting_emailInfoLabel.Name = "redirecting_emailInfoLabel";
            this.toolTip1.SetToolTip(this.redirecting_emailInfoLabel, resources.GetString("redirecting_emailInfoLabel.ToolTip"));
            // 
            // redirecting_emailTextBox
            // 
            resources.ApplyResources(this.redirecting_emailTextBox, "redirecting_emailTextBox");
            this.redirecting_emailTextBox.Name = "redirecting_emailTextBox";
            this.toolTip1.SetToolTip(this.redirecting_emailTextBox, resources.GetString("redirecting_emailTextBox.ToolTip"));
            this.redirecting_emailTextBox.TextChanged += new EventHandler(this.redirecting_emailTextBox_TextChanged);
            // 
            // emailOK
            // 
            resources.ApplyResources(this.emailOK, "emailOK");
            this.emailOK.Image = Properties.Resources.emailOK;
            this.emailOK.Name = "emailOK";
            this.emailOK.TabStop = false;
            this.toolTip1.SetToolTip(this.emailOK, resources.GetString("emailOK.ToolTip"));
            // 
            // redirecting_groupBox
            // 
            resources.ApplyResources(this.redirecting_groupBox, "redirecting_groupBox");
            this.redirecting_groupBox.Controls.Add(this.redirecting_conditionalRadioButton);
            this.redirecting_groupBox.Controls.Add(this.redirecting_pernamentRadioButton);
            this.redirecting_groupBox.Controls.Add(this.redirecting_noneRadioButton);
            this.redirecting_groupBox.Name = "redirecting_groupBox";
            this.redirecting_groupBox.TabStop = false;
            this.toolTip1.SetToolTip(this.redirecting_groupBox, resources.GetString("redirecting_groupBox.ToolTip"));
            // 
            // redirecting_conditionalRadioButton
            // 
            resources.ApplyResources(this.redirecting_conditionalRadioButton, "redirecting_conditionalRadioButton");
            this.redirecting_conditionalRadioButton.Name = "redirecting_conditionalRadioButton";
            this.toolTip1.SetToolTip(this.redirecting_conditionalRadioButton, resources.GetString("redirecting_conditionalRadioButton.ToolTip"));
            this.redirecting_conditionalRadioButton.UseVisualStyleBackColor = true;
            this.redirecting_conditionalRadioButton.CheckedChanged += new EventHandler(this.redirecting_conditionalRadioButton_CheckedChanged);
            // 
            // redirecting_pernamentRadioButton
            // 
            resources.ApplyResources(this.redirecting_pernamentRadioButton, "redirecting_pernamentRadioButton");
            this.redirecting_pernamentRadioButton.Name = "redirecting_pernamentRadioButton";
            this.toolTip1.SetToolTip(this.redirecting_pernamentRadioButton, resources.GetString("redirecting_pernamentRadioButton.ToolTip"));
            this.redirecting_pernamentRadioButton.UseVisualStyleBackColor = true;
            this.redirecting_pernamentRadioButton.CheckedChanged += new EventHandler(this.redirecting_pernamentRadioButton_CheckedChanged);
            // 
            // redirecting_noneRadioButton
            // 
            resources.ApplyResources(this.redirecting_noneRadioButton, "redirecting_noneRadioButton");
            this.redirecting_noneRadioButton.Checked = true;
            this.redirecting_noneRadioButton.Name = "redirecting_noneRadioButton";
            this.redirecting_noneRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.redirecting_noneRadioButton, resources.GetString("redirecting_noneRadioButton.ToolTip"));
            this.redirecting_noneRadioButton.UseVisualStyleBackColor = true;
            this.redirecting_noneRadioButton.CheckedChanged += new EventHandler(this.redirecting_noneRadioButton_CheckedChanged);
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.commandPanel);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new EventHandler(this.SettingsForm_Load);
            this.Shown += new EventHandler(this.SettingsForm_Shown);
            this.commandPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.connectionPage.ResumeLayout(false);
            this.connection_proxyGroupBox.ResumeLayout(false);
            this.connection_proxyGroupBox.PerformLayout();
            this.connection_otherGroupBox.ResumeLayout(false);
            this.connection_otherGroupBox.PerformLayout();
            this.connection_groupBox.ResumeLayout(false);
            this.connection_groupBox.PerformLayout();
            this.redirectingPage.ResumeLayout(false);
            this.redirecting_panel.ResumeLayout(false);
            this.prijemZprav_groupBox.ResumeLayout(false);
            this.prijemZprav_groupBox.PerformLayout();
            this.redirecting_numberGroupBox.ResumeLayout(false);
            this.redirecting_numberGroupBox.PerformLayout();
            this.redirecting_emailGroupBox.ResumeLayout(false);
            this.redirecting_emailGroupBox.PerformLayout();
            ((ISupportInitialize)(this.emailKO)).EndInit();
            ((ISupportInitialize)(this.emailOK)).EndInit();
            this.redirecting_groupBox.ResumeLayout(false);
            this.redirecting_groupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
