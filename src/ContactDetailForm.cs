/*
 * Edits one contact's display name and up to four phone numbers in a dialog, writing each change
 * straight into the Contact as it is typed. Each slot is a label, a text box and a change button.
 * The text box Tag holds the ContactNumberType name the slot shows, and ChangeNumber retargets a
 * slot to another type. Load fills the slots. A change button opens the shared type menu, and
 * picking a type retargets that slot and moves any other slot showing the same type to a free one.
 * Closing hands the contact to the managers for storage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Calmera.Aweg.Client
{
    public partial class ContactDetailForm : Form
    {
        /// <summary>
        /// Set through Contact before the form loads; null there means a new contact is created on
        /// load.
        /// </summary>
        private Contact _contact;
        /// <summary>
        /// The form's own font, used to put menu items back to normal weight after they were
        /// bolded.
        /// </summary>
        private Font _normalFont;
        private Font _boldFont;

        /// <summary>
        /// Cleared on load when the form creates its own contact, so closing then skips
        /// DistributionListManager.UpdateContact.
        /// </summary>
        private bool update = true;
        private Button _menuButton;

        public ContactDetailForm()
        {
            InitializeComponent();
            _normalFont = Font;
            _boldFont = new Font(Font, FontStyle.Bold);
        }

        public Contact Contact
        {
            get
            {
                return _contact;
            }
            set
            {
                _contact = value;
            }
        }

        /// <summary>
        /// Shared by all four change buttons. The menu is placed at the sender's left edge, one
        /// number1ChangeButton height below its top, so it drops just under a button of that
        /// height.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            _menuButton = (Button)sender;
            contextMenuStrip1.Show((Control)sender, 0, number1ChangeButton.Height);
        }

        /// <summary>
        /// Fills slots 1 to 4 with the mobile, primary, home and business types first; ChangeNumber
        /// returns true only when the contact has that number, so a false slot stays free. Each of
        /// the contact's other numbers then goes into the first free slot, and that slot is
        /// retargeted to its type. Example: a contact with only home and pager numbers gets home in
        /// slot 3 and pager in slot 1, while slots 2 and 4 keep their default types with empty
        /// text.
        /// </summary>
        private void ContactDetailForm_Load(object sender, EventArgs e)
        {
            if (Contact == null)
            {
                Contact = new Contact(-1);
                update = false;
            }

            fullNameTextBox.Text = Contact.DisplayName;

            bool number1Changed = false;
            bool number2Changed = false;
            bool number3Changed = false;
            bool number4Changed = false;

            number1Changed = ChangeNumber(ContactNumberType.MobileTelephoneNumber, number1Label, number1TextBox);
            number2Changed = ChangeNumber(ContactNumberType.PrimaryTelephoneNumber, number2Label, number2TextBox);
            number3Changed = ChangeNumber(ContactNumberType.HomeTelephoneNumber, number3Label, number3TextBox);
            number4Changed = ChangeNumber(ContactNumberType.BusinessTelephoneNumber, number4Label, number4TextBox);

            if ((number1Changed && number2Changed && number3Changed && number4Changed))
            {
                return;
            }

            if (Contact.Numbers.Count > 0)
            {
                foreach (ContactNumber cn in Contact.Numbers)
                {
                    // Numbers already shown by a default slot are skipped so they do not appear
                    // twice.
                    if (!(number1Changed && cn.Type == ContactNumberType.MobileTelephoneNumber))
                    {
                        if (!(number2Changed && cn.Type == ContactNumberType.PrimaryTelephoneNumber))
                        {
                            if (!(number3Changed && cn.Type == ContactNumberType.HomeTelephoneNumber))
                            {
                                if (!(number4Changed && cn.Type == ContactNumberType.BusinessTelephoneNumber))
                                {
                                    if (!number1Changed)
                                    {
                                        number1Changed = ChangeNumber(cn.Type, number1Label, number1TextBox);
                                    }
                                    else if (!number2Changed)
                                    {
                                        number2Changed = ChangeNumber(cn.Type, number2Label, number2TextBox);
                                    }
                                    else if (!number3Changed)
                                    {
                                        number3Changed = ChangeNumber(cn.Type, number3Label, number3TextBox);
                                    }
                                    else if (!number4Changed)
                                    {
                                        number4Changed = ChangeNumber(cn.Type, number4Label, number4TextBox);
                                    }

                                    // Stops once all four slots hold numbers; numbers left over
                                    // can still be shown by picking their type from a change menu.
                                    if ((number1Changed && number2Changed && number3Changed && number4Changed))
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContactNumberType type = (ContactNumberType)Enum.Parse(typeof(ContactNumberType), e.ClickedItem.Tag.ToString(), true);

            Label numberLabel = null;
            TextBox numberTextBox =null;

            // The menu's source is the change button that opened it (Mono leaves SourceControl
            // unset, so button1_Click keeps it too); any other source changes nothing.
            Button clickButton = ((ContextMenuStrip)sender).SourceControl as Button ?? _menuButton;

            if (clickButton == number1ChangeButton)
            {
                numberLabel = number1Label;
                numberTextBox = number1TextBox;
            }
            else if(clickButton == number2ChangeButton)
            {
                numberLabel = number2Label;
                numberTextBox = number2TextBox;
            }
            else if(clickButton == number3ChangeButton)
            {
                numberLabel = number3Label;
                numberTextBox = number3TextBox;
            }
            else if(clickButton == number4ChangeButton)
            {
                numberLabel = number4Label;
                numberTextBox = number4TextBox;
            }
            else return;

            // Retargets the chosen slot and loads any stored number of the picked type.
            ChangeNumber(type, numberLabel, numberTextBox);

            // Looks for a second slot that was already showing the picked type; if there is none,
            // the pick is done.
            if (numberTextBox != number1TextBox && number1TextBox.Tag.ToString() == type.ToString())
            {
                numberLabel = number1Label;
                numberTextBox = number1TextBox;
            }
            else if (numberTextBox != number2TextBox && number2TextBox.Tag.ToString() == type.ToString())
            {
                numberLabel = number2Label;
                numberTextBox = number2TextBox;
            }
            else if (numberTextBox != number3TextBox && number3TextBox.Tag.ToString() == type.ToString())
            {
                numberLabel = number3Label;
                numberTextBox = number3TextBox;
            }
            else if (numberTextBox != number4TextBox && number4TextBox.Tag.ToString() == type.ToString())
            {
                numberLabel = number4Label;
                numberTextBox = number4TextBox;
            }
            else return;

            // The duplicate slot moves to the first type name, in Enum.GetNames order, that no
            // other slot shows. Example: with slots Mobile, Primary, Home, Business, picking
            // Primary on slot 1 leaves slot 2 as the duplicate, and it takes the first name not
            // shown by slots 1, 3 and 4, loading that number if the contact has one.
            foreach (string s in Enum.GetNames(typeof(ContactNumberType)))
            {
                if (s != type.ToString())
                {
                    bool conflict = false;

                     if (numberTextBox != number1TextBox && number1TextBox.Tag.ToString() == s)
                    {
                        conflict = true;
                    }
                    else if (numberTextBox != number2TextBox && number2TextBox.Tag.ToString() == s)
                    {
                        conflict = true;
                    }
                    else if (numberTextBox != number3TextBox && number3TextBox.Tag.ToString() == s)
                    {
                        conflict = true;
                    }
                    else if (numberTextBox != number4TextBox && number4TextBox.Tag.ToString() == s)
                    {
                        conflict = true;
                    }
                    if (!conflict)
                    {
                        ChangeNumber((ContactNumberType)Enum.Parse(typeof(ContactNumberType), s), numberLabel, numberTextBox);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Points a slot at a type by clearing the text, setting the label to the localized type
        /// name, storing the type name in the Tag, then loading the contact's number of that type
        /// if there is one. Returns whether a number was found. The loaded text fires
        /// numberTextBox_TextChanged, which writes the same value back.
        /// </summary>
        private bool ChangeNumber(ContactNumberType type, Label label, TextBox textBox)
        {
            // The text is cleared without numberTextBox_TextChanged, so neither the type the slot
            // leaves nor the one it takes loses its number; the load below runs it under the new
            // type.
            textBox.TextChanged -= numberTextBox_TextChanged;
            textBox.Text = "";
            textBox.TextChanged += numberTextBox_TextChanged;

            label.Text = Localization.ContactNumberType.ResourceManager.GetString(type.ToString(), Localization.ContactNumberType.Culture);

            // Tag must be set before the text is loaded, since numberTextBox_TextChanged reads it
            // to know which number to write.
            textBox.Tag = type.ToString();
            if (Contact.Numbers.IndexOf(type) != -1)
            {
                textBox.Text = Contact.Numbers[type].Number;
                return true;
            }

            return false;
        }

        private void ContactDetailForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes a slot's text into the contact's number of the slot's Tag type. Emptying the box
        /// blanks an existing number rather than removing it, and adds nothing when none exists.
        /// Non-empty text adds the number on first use and updates it afterwards.
        /// </summary>
        private void numberTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;

            ContactNumberType type = (ContactNumberType)Enum.Parse(typeof(ContactNumberType), tb.Tag.ToString());
            
            if (tb.Text == "")
            {
                int index = Contact.Numbers.IndexOf(type);
                if (index != -1)
                {
                    Contact.Numbers[index].Number = "";
                }
                return;
            }

            if (Contact.Numbers.IndexOf(type) == -1)
            {
                Contact.Numbers.Add(new ContactNumber(type, tb.Text));
            }
            else 
            {
                Contact.Numbers[type].Number  = tb.Text;
            }
        }

        private void fullNameTextBox_TextChanged(object sender, EventArgs e)
        {
            Contact.DisplayName = fullNameTextBox.Text;
        }

        /// <summary>
        /// Bolds each menu item whose type already has a non-empty number on the contact; numbers
        /// that were blanked show at normal weight.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            foreach (ToolStripItem tsi in contextMenuStrip1.Items)
            {
                ContactNumberType type = (ContactNumberType)Enum.Parse(typeof(ContactNumberType), tsi.Tag.ToString());
                if (Contact.Numbers[type] != null && !string.IsNullOrEmpty(Contact.Numbers[type].Number))
                {
                    tsi.Font = _boldFont;                    
                }
                else
                {
					tsi.Font = _normalFont;
                }
            }
        }

        /// <summary>
        /// Edits reach Contact as they are typed, so they are already applied however the form
        /// closes. Only a contact passed in before load is sent to UpdateContact, while
        /// ContactsSaveBegin runs on every close.
        /// </summary>
        private void ContactDetailForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (update)
            {
                DistributionListManager.UpdateContact(Contact);
            }

            ContactsManager.ContactsSaveBegin();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
        }
    }
}
