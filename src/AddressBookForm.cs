/*
 * Shows every contact of ContactsManager.Contacts in a details ListView, with a column of buttons
 * on the right for add, edit, delete, delete all, OK and Cancel. Every change acts directly on the
 * shared contact collection and ends with FillList, which rebuilds all rows and reselects the
 * contact just handled. Edits are made in place through ContactDetailForm, so Cancel does not undo
 * them here. OK also starts a save of the distribution lists when they are loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// The address book: lists the contacts with their numbers, adds and edits them through
    /// ContactDetailForm and deletes them. OK keeps the edits (the caller saves the contacts);
    /// Cancel leaves the caller to reload them.
    /// </summary>
    internal class AddressBookForm : Form
    {
        /// <summary>
        /// Each row's Tag holds its Contact, which SelectedContact reads back.
        /// </summary>
        private ListView contactsListView = new ListView();

        public AddressBookForm()
        {
            Text = Common.Contacts;
            ClientSize = new Size(480, 320);
            MinimumSize = new Size(360, 260);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            contactsListView.Dock = DockStyle.Fill;
            contactsListView.View = View.Details;
            contactsListView.FullRowSelect = true;
            contactsListView.HideSelection = false;
            contactsListView.MultiSelect = false;
            contactsListView.Columns.Add("Name", 160);
            contactsListView.Columns.Add("Numbers", 200);
            // Double-clicking a row does the same as the Edit button.
            contactsListView.DoubleClick += delegate { EditContact(); };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Right;
            buttons.FlowDirection = FlowDirection.TopDown;
            buttons.Width = 100;
            // AddButton returns the new button, so its Click can be wired in the same statement;
            // the & marks the keyboard mnemonic.
            AddButton(buttons, "&Add...").Click += delegate { AddContact(); };
            AddButton(buttons, "&Edit...").Click += delegate { EditContact(); };
            AddButton(buttons, "&Delete").Click += delegate { DeleteContact(); };
            AddButton(buttons, "Delete a&ll").Click += delegate { DeleteAllContacts(); };
            Button okButton = AddButton(buttons, "OK");
            // The larger top margin sets OK and Cancel apart from the editing buttons in the
            // top-down flow.
            okButton.Margin = new Padding(3, 30, 3, 3);
            okButton.DialogResult = DialogResult.OK;
            // Lists follow contact edits and deletes in memory; they are saved with the contacts.
            okButton.Click += delegate
            {
                // DistributionLists is null until the lists are loaded, and then no list save is
                // started.
                if (DistributionListManager.DistributionLists != null)
                    DistributionListManager.DlSaveBegin();
            };
            Button cancelButton = AddButton(buttons, "Cancel");
            cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.Add(contactsListView);
            Controls.Add(buttons);
            // First fill, with no row selected.
            FillList(null);
        }

        private static Button AddButton(Control parent, string text)
        {
            Button b = new Button();
            b.Text = text;
            b.Width = 90;
            parent.Controls.Add(b);
            return b;
        }

        private Contact SelectedContact
        {
            // MultiSelect is off, so at most one row is selected; null when none is.
            get { return contactsListView.SelectedItems.Count > 0 ? (Contact)contactsListView.SelectedItems[0].Tag : null; }
        }

        /// <summary>
        /// One row per contact: the name and its non-empty numbers.
        /// </summary>
        private void FillList(Contact selected)
        {
            // BeginUpdate and EndUpdate suspend redrawing while the whole list is cleared and
            // refilled.
            contactsListView.BeginUpdate();
            contactsListView.Items.Clear();
            foreach (Contact c in ContactsManager.Contacts)
            {
                List<string> numbers = new List<string>();
                foreach (ContactNumber n in c.Numbers)
                {
                    // Empty number slots are skipped, so a contact with numbers "", "123" and
                    // "456" shows "123, 456".
                    if (!string.IsNullOrEmpty(n.Number))
                        numbers.Add(n.Number);
                }
                ListViewItem item = contactsListView.Items.Add(c.DisplayName);
                item.SubItems.Add(string.Join(", ", numbers.ToArray()));
                item.Tag = c;
                // Reference comparison: only the passed contact's row is selected, and null
                // selects none.
                item.Selected = c == selected;
            }
            contactsListView.EndUpdate();
        }

        private void AddContact()
        {
            ContactDetailForm f = new ContactDetailForm();
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // The new contact is added only on OK; the form is disposed whatever the result.
                ContactsManager.Contacts.Add(f.Contact);
                FillList(f.Contact);
            }
            f.Dispose();
        }

        /// <summary>
        /// ContactDetailForm writes the edits into the contact as they are typed and passes it to
        /// the distribution lists when it closes.
        /// </summary>
        private void EditContact()
        {
            Contact c = SelectedContact;
            if (c == null)
                return;
            ContactDetailForm f = new ContactDetailForm();
            f.Contact = c;
            f.ShowDialog(this);
            f.Dispose();
            // Sorted again, since the edit may change where the contact belongs in the order.
            ContactsManager.Contacts.Sort();
            FillList(c);
        }

        private void DeleteContact()
        {
            Contact c = SelectedContact;
            if (c == null)
                return;
            if (MessageBox.Show(this, Messages.AddressBookDeleteContact_Text, Messages.AddressBookDeleteContact_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ContactsManager.Contacts.Remove(c);
                // After a delete no row is selected.
                FillList(null);
            }
        }

        private void DeleteAllContacts()
        {
            if (ContactsManager.Contacts.Count == 0)
                return;
            if (MessageBox.Show(this, Messages.DeleteAllContactsMessage, Messages.DeleteAllContactsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Removed one by one, so the distribution lists drop every contact; one notice at
                // the end.
                ContactsManager.EventsEnabled = false;
                foreach (Contact c in ContactsManager.Contacts)
                    ContactsManager.Contacts.Remove(c);
                // Events are turned back on before the single change notice is raised.
                ContactsManager.EventsEnabled = true;
                ContactsManager.ContactsChangedEvent();
                FillList(null);
            }
        }
    }
}
