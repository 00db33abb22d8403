/*
 * Builds a fixed dialog from absolutely placed controls: a name box with Create, Rename and
 * Delete, the distribution lists, the numbers of the selected list, and a contact and number
 * picker with Add and Remove. Selecting a list copies its name into the name box and refills the
 * numbers; selecting a contact refills the number picker with that contact's non-empty numbers.
 * Every edit works on DistributionListManager's objects in memory and sets the changed flag. When
 * the form closes, a set flag starts the save and raises the list-changed event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calmera.Aweg.Client.Localization;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// The distribution lists: creates, renames and deletes lists and adds or removes contact
    /// numbers. Changes are saved when the dialog closes.
    /// </summary>
    internal class DLMainForm : Form
    {
        private TextBox nameTextBox = new TextBox();
        private ListBox listsBox = new ListBox();
        private ListBox itemsBox = new ListBox();
        private ComboBox contactBox = new ComboBox();
        private ComboBox numberBox = new ComboBox();
        /// <summary>
        /// Set by every successful create, rename, delete, add and remove; read only in
        /// OnFormClosed.
        /// </summary>
        private bool changed = false;

        public DLMainForm()
        {
            Text = "Distribution lists";
            ClientSize = new Size(560, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            AddControl(new Label(), "Name:", 8, 12, 50);
            // A null text leaves the control's own text as it is.
            AddControl(nameTextBox, null, 60, 9, 250);
            // Kept in a variable so it can be enabled or disabled once all controls exist.
            Button createButton = AddButton("&Create", 320, 8, CreateList);
            AddButton("&Rename", 400, 8, RenameList);
            AddButton("&Delete", 480, 8, DeleteList);
            AddControl(new Label(), "Lists:", 8, 42, 200);
            // AddControl returns the control, so the height can be set after the bounds;
            // AddControl itself keeps the control's current height.
            AddControl(listsBox, null, 8, 60, 200).Height = 250;
            AddControl(new Label(), "Numbers in the list:", 220, 42, 330);
            AddControl(itemsBox, null, 220, 60, 330).Height = 170;
            AddControl(new Label(), "Contact and number to add:", 220, 236, 330);
            AddControl(contactBox, null, 220, 254, 160);
            AddControl(numberBox, null, 385, 254, 165);
            AddButton("&Add", 220, 284, AddNumber);
            AddButton("Re&move", 300, 284, RemoveNumber);
            // Null adds no click handler; the button closes the dialog through its DialogResult
            // and also answers Esc.
            Button closeButton = AddButton("Close", 475, 325, null);
            closeButton.DialogResult = DialogResult.OK;
            CancelButton = closeButton;

            // Both drop-downs only allow picking an existing entry, not typing.
            contactBox.DropDownStyle = numberBox.DropDownStyle = ComboBoxStyle.DropDownList;
            listsBox.SelectedIndexChanged += delegate
            {
                DistributionList dl = SelectedList;
                // The name box is left unchanged when the selection is cleared.
                if (dl != null)
                    nameTextBox.Text = dl.DisplayName;
                FillItems();
            };
            itemsBox.FormattingEnabled = true;
            // Format turns each DistributionListItem into the shown text "<contact> - <number>
            // (<type name>)".
            itemsBox.Format += delegate(object sender, ListControlConvertEventArgs e)
            {
                DistributionListItem item = (DistributionListItem)e.ListItem;
                e.Value = item.ContactName + " - " + item.ContactNumber.Number + " (" + TypeName(item.ContactNumber.Type) + ")";
            };
            numberBox.FormattingEnabled = true;
            numberBox.Format += delegate(object sender, ListControlConvertEventArgs e)
            {
                ContactNumber n = (ContactNumber)e.ListItem;
                e.Value = n.Number + " (" + TypeName(n.Type) + ")";
            };
            contactBox.SelectedIndexChanged += delegate
            {
                // The number picker is rebuilt on every contact change and its first number
                // preselected, so AddNumber sees a number of the selected contact whenever that
                // contact has one.
                numberBox.Items.Clear();
                Contact c = contactBox.SelectedItem as Contact;
                if (c != null)
                {
                    foreach (ContactNumber n in c.Numbers)
                    {
                        if (!string.IsNullOrEmpty(n.Number))
                            numberBox.Items.Add(n);
                    }
                }
                if (numberBox.Items.Count > 0)
                    numberBox.SelectedIndex = 0;
            };
            // Contacts appear in the order of ContactsManager.Contacts; preselecting the first
            // fills the number picker through the handler above.
            foreach (Contact c in ContactsManager.Contacts)
                contactBox.Items.Add(c);
            if (contactBox.Items.Count > 0)
                contactBox.SelectedIndex = 0;

            // The lists exist only once DLLoadBegin has finished; until then nothing can be made.
            createButton.Enabled = DistributionListManager.DistributionLists != null;
            FillLists(null);
        }

        private Control AddControl(Control c, string text, int x, int y, int width)
        {
            if (text != null)
                c.Text = text;
            // Only x, y and width are chosen; the height stays the control's current one.
            c.SetBounds(x, y, width, c.Height);
            Controls.Add(c);
            return c;
        }

        private Button AddButton(string text, int x, int y, MethodInvoker click)
        {
            // Every button is 75 pixels wide and placed one pixel above the y passed in, e.g. y 8
            // gives 7.
            Button b = (Button)AddControl(new Button(), text, x, y - 1, 75);
            if (click != null)
                b.Click += delegate { click(); };
            return b;
        }

        private static string TypeName(ContactNumberType type)
        {
            // Looks up the localized name of the enum value by its name in the ContactNumberType
            // resources; when there is no entry the enum name itself is shown.
            return Localization.ContactNumberType.ResourceManager.GetString(type.ToString(), Localization.ContactNumberType.Culture) ?? type.ToString();
        }

        private DistributionList SelectedList
        {
            get { return listsBox.SelectedItem as DistributionList; }
        }

        private void FillLists(DistributionList selected)
        {
            listsBox.Items.Clear();
            if (DistributionListManager.DistributionLists != null)
            {
                foreach (DistributionList dl in DistributionListManager.DistributionLists)
                    listsBox.Items.Add(dl);
            }
            // When a list is passed, selecting it raises SelectedIndexChanged, which fills the
            // name box and the numbers; with null, the numbers are emptied by calling FillItems
            // directly.
            listsBox.SelectedItem = selected;
            if (selected == null)
                FillItems();
        }

        private void FillItems()
        {
            itemsBox.Items.Clear();
            // Leaves the numbers pane empty when no list is selected.
            if (SelectedList != null)
            {
                foreach (DistributionListItem item in SelectedList.Numbers)
                    itemsBox.Items.Add(item);
            }
        }

        /// <summary>
        /// A name must be non-empty and not used by another list.
        /// </summary>
        private bool CheckName(string name)
        {
            // An empty name gives DLEmptyName, a name Exists reports gives DLExistsName, and
            // anything else passes; callers trim first, so "  " counts as empty.
            string text = name.Length == 0 ? Messages.DLEmptyName : (DistributionListManager.Exists(name) ? Messages.DLExistsName : null);
            if (text == null)
                return true;
            MessageBox.Show(this, text, Messages.DLNameWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // Focus goes back to the name box so the name can be corrected.
            nameTextBox.Focus();
            return false;
        }

        private void CreateList()
        {
            string name = nameTextBox.Text.Trim();
            if (!CheckName(name))
                return;
            // Create is enabled only when DistributionLists is loaded, so the Add below has a
            // collection to add to.
            DistributionList dl = new DistributionList(DistributionListManager.GetNewId(), name);
            DistributionListManager.DistributionLists.Add(dl);
            changed = true;
            FillLists(dl);
        }

        private void RenameList()
        {
            DistributionList dl = SelectedList;
            string name = nameTextBox.Text.Trim();
            // Nothing happens without a selection or when the trimmed name equals the current one;
            // otherwise the new name must pass CheckName.
            if (dl == null || name == dl.DisplayName || !CheckName(name))
                return;
            dl.DisplayName = name;
            changed = true;
            FillLists(dl);
        }

        private void DeleteList()
        {
            DistributionList dl = SelectedList;
            if (dl == null)
                return;
            if (MessageBox.Show(this, Messages.DLDeleteQuestion, Messages.DLDeleteQuestionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The list is removed by its ID, and the name box is cleared because no list is
                // selected afterwards.
                DistributionListManager.DeleteDL(dl.ID);
                changed = true;
                nameTextBox.Text = "";
                FillLists(null);
            }
        }

        /// <summary>
        /// Adds the chosen number of the chosen contact unless the list holds that number already.
        /// </summary>
        private void AddNumber()
        {
            DistributionList dl = SelectedList;
            Contact c = contactBox.SelectedItem as Contact;
            ContactNumber n = numberBox.SelectedItem as ContactNumber;
            // Contain is checked by contact ID and number type, so a list holds a contact's number
            // of a given type at most once.
            if (dl == null || c == null || n == null || dl.Contain(c.ID, n.Type))
                return;
            // GetDLItem builds the entry from the contact ID and number type; a null result adds
            // nothing and leaves changed as it was.
            DistributionListItem item = ContactsManager.GetDLItem(c.ID, n.Type);
            if (item != null)
            {
                dl.Numbers.Add(item);
                changed = true;
                FillItems();
            }
        }

        private void RemoveNumber()
        {
            DistributionList dl = SelectedList;
            DistributionListItem item = itemsBox.SelectedItem as DistributionListItem;
            if (dl == null || item == null)
                return;
            // The number leaves the list only after the user confirms.
            if (MessageBox.Show(this, Messages.DeleteItemFromListMessage, Messages.DeleteItemFromListTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dl.Numbers.Remove(item);
                changed = true;
                FillItems();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The base call raises FormClosed first; the save and the change notice follow only
            // when something was edited, so closing without changes writes nothing.
            base.OnFormClosed(e);
            if (changed)
            {
                DistributionListManager.DlSaveBegin();
                DistributionListManager.DLChangedEvent();
            }
        }
    }
}
