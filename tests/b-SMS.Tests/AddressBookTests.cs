/*
 * Exercises the static contact and distribution-list managers through their public calls and,
 * where needed, through private members reached by reflection. ContactsManager and
 * DistributionListManager keep process-wide state, so each test instance empties the contacts and
 * works in its own temporary directory, and Dispose removes both again. Tests build contacts with
 * AddContact and derive list entries from them with GetDLItem. They then check saving and
 * reloading, how lists follow contact edits and deletions, the two export menu handlers, the
 * detail form's type menu, background load and save through swapped event handlers, and the
 * warnings for broken files.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Calmera.Aweg.Client.Tests
{
    /// <summary>
    /// Address book and distribution lists, through the static ContactsManager and
    /// DistributionListManager.
    /// </summary>
    public class AddressBookTests : IDisposable
    {
        private const ContactNumberType Mobile = ContactNumberType.MobileTelephoneNumber;
        private const ContactNumberType Home = ContactNumberType.HomeTelephoneNumber;
        /// <summary>
        /// A new GUID for each test instance keeps runs from sharing files; the "N" format gives 32
        /// hex digits without hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "bsms-ab-" + Guid.NewGuid().ToString("N"));

        public AddressBookTests()
        {
            Directory.CreateDirectory(dir);
            // The contact list is static, so it is emptied here and again in Dispose to keep one
            // test's contacts out of the next.
            ContactsManager.Contacts.Clear();
        }

        public void Dispose()
        {
            ContactsManager.Contacts.Clear();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// typesAndNumbers alternates type and number, e.g. (Mobile, "111", Home, "112") adds two
        /// numbers. An odd count indexes past the end, and misplaced values fail the casts.
        /// </summary>
        private static Contact AddContact(int id, string name, params object[] typesAndNumbers)
        {
            Contact c = ContactsManager.Contacts.Add(id, name);
            for (int i = 0; i < typesAndNumbers.Length; i += 2)
                c.Numbers.Add(new ContactNumber((ContactNumberType)typesAndNumbers[i], (string)typesAndNumbers[i + 1]));
            return c;
        }

        /// <summary>
        /// DLLoadEnd creates the collection on the first load (it needs the main window's status
        /// bar); the tests start from the empty collection a first load without a file leaves.
        /// </summary>
        private static DistributionListCollection EmptyLists()
        {
            // The non-public static property is set by reflection only when no load has run yet.
            // Later calls just clear the existing collection, so all tests share one instance.
            if (DistributionListManager.DistributionLists == null)
                typeof(DistributionListManager).GetProperty("DistributionLists", BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, new DistributionListCollection(), null);
            DistributionListManager.DistributionLists.Clear();
            return DistributionListManager.DistributionLists;
        }

        [Fact]
        public void ContactsAreSavedAndReloadedWithTheirEdits()
        {
            // Only the side effect is used here: a list collection exists and is empty before a
            // contact is removed.
            EmptyLists();
            AddContact(-1, "Cyril", Mobile, "331", Home, "332");
            AddContact(-1, "Anna", Mobile, "111", Home, "112");
            Contact bert = AddContact(-1, "Bert", Mobile, "221", Home, "222");
            // The edit goes through the type indexer on the stored contact, so the save below
            // writes 229 rather than 222.
            bert.Numbers[Home].Number = "229";
            // Remove returns true only when the contact was present. The removed contact must then
            // be absent after the reload.
            Assert.True(ContactsManager.Contacts.Remove(ContactsManager.Contacts.First(c => c.DisplayName == "Cyril")));

            string file = Path.Combine(dir, "Contacts.xml");
            ContactsManager.Save(file);
            Contact[] loaded = ContactsManager.Load(file);

            // Loaded order is the order of addition without the removed contact, so the edited
            // contact is loaded[1].
            Assert.Equal(new[] { "Anna", "Bert" }, loaded.Select(c => c.DisplayName));
            Assert.Equal(new[] { "221", "229" }, loaded[1].Numbers.Select(n => n.Number));
            // New contacts (-1) get distinct IDs when saved.
            Assert.Equal(2, loaded.Select(c => (int)c.ID).Where(id => id >= 0).Distinct().Count());
        }

        [Fact]
        public void ListFollowsContactEditAndDeleteAndIsReloaded()
        {
            DistributionListCollection lists = EmptyLists();
            Contact anna = AddContact(1, "Anna", Mobile, "111");
            Contact bert = AddContact(2, "Bert", Mobile, "221", Home, "222");
            // GetNewId supplies the list's ID. As the checks on the reloaded item show, each entry
            // records a contact ID and a number type.
            DistributionList team = new DistributionList(DistributionListManager.GetNewId(), "Team");
            team.Numbers.Add(ContactsManager.GetDLItem(1, Mobile));
            team.Numbers.Add(ContactsManager.GetDLItem(2, Home));
            lists.Add(team);

            anna.Numbers[Mobile].Number = "119";
            // UpdateContact carries the changed mobile number into the list entry that refers to
            // contact 1; the reload below expects 119.
            DistributionListManager.UpdateContact(anna);
            // Removing the contact from the shared list is enough to drop its entry from the list,
            // which leaves one member.
            ContactsManager.Contacts.Remove(bert);
            Assert.Equal(1, DistributionListManager.GetMemberCount(team.ID));

            string file = Path.Combine(dir, "DistributionLists.xml");
            DistributionListManager.Save(file);
            // Assert.Single fails if the removed contact's entry or a second list was written to
            // the file.
            DistributionList loaded = Assert.Single(DistributionListManager.Load(file));
            Assert.Equal("Team", loaded.DisplayName);
            DistributionListItem item = Assert.Single(loaded.Numbers);
            Assert.Equal(1, item.ContactId);
            Assert.Equal("119", item.ContactNumber.Number);
        }

        [Fact]
        public void ExportedContactsImportBackIntoAnEmptyBook()
        {
            // The name mixes non-ASCII letters with &, < and >, and the Home number is empty, so
            // the round trip shows that escaping, encoding and empty values all survive.
            AddContact(4, "Dvořák & Söhne <CZ>", ContactNumberType.PagerNumber, "+420 601", Home, "");
            AddContact(5, "Eva", ContactNumberType.TTYTDDTelephoneNumber, "555");
            string file = Path.Combine(dir, "export.xml");
            ContactsManager.Save(file);

            // Clearing before AddRange models an import into an empty book; AddRange adds the
            // array Load returned in file order.
            ContactsManager.Contacts.Clear();
            ContactsManager.Contacts.AddRange(ContactsManager.Load(file));

            // The broken-file test below shows this static flag turning false when an element is
            // skipped; here every element was read.
            Assert.True(MainForm.successfulLoading);
            Assert.Equal(new[] { "Dvořák & Söhne <CZ>", "Eva" }, ContactsManager.Contacts.Select(c => c.DisplayName));
            Contact first = ContactsManager.Contacts[0];
            Assert.Equal("+420 601", first.Numbers[ContactNumberType.PagerNumber].Number);
            Assert.Equal("", first.Numbers[Home].Number);
            // Numbers[0] indexes by position, while Numbers[type] elsewhere looks up by type.
            Assert.Equal(ContactNumberType.TTYTDDTelephoneNumber, ContactsManager.Contacts[1].Numbers[0].Type);
        }

        /// <summary>
        /// Export, through both export handlers with their dialogs answered OK: the contacts go
        /// to the export dialog's file and none are added; a failed save shows its error box only.
        /// </summary>
        [Fact]
        public void ExportWritesTheChosenFileAddsNoContactsAndReportsAFailureOnly()
        {
            AddContact(4, "Eva", Mobile, "555");
            string imported = Path.Combine(dir, "import.xml");
            ContactsManager.Save(imported);
            // A real MainForm is built so its private dialogs and click handlers can be reached by
            // reflection.
            using (MainForm form = new MainForm())
            {
                ((FileDialog)typeof(MainForm).GetField("toolsImport3_openFileDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).FileName = imported;
                FileDialog export = (FileDialog)typeof(MainForm).GetField("toolsExport3_saveFileDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                int answered = 0;
                // Each modal that gets answered increments answered; the failure case uses this to
                // count the dialogs shown.
                Timer answer = StandIn.AnswerModals(DialogResult.OK, delegate { answered++; });
                // Both menu handlers are run by name, and the same checks apply to each.
                foreach (string handler in new[] { "toolsExportAdress3MenuItem_Click", "toolStripMenuItem10_Click" })
                {
                    export.FileName = Path.Combine(dir, handler + ".xml");
                    MainFormTests.Call(form, handler);
                    // Reading the export back with Load proves the handler saved to the dialog's
                    // FileName.
                    Assert.Equal(new[] { "Eva" }, ContactsManager.Load(export.FileName).Select(c => c.DisplayName));
                    Assert.Single(ContactsManager.Contacts);

                    // The file dialog and the error box: no file can be made in /proc.
                    export.FileName = "/proc/contacts.xml";
                    answered = 0;
                    MainFormTests.Call(form, handler);
                    // Two answers mean the save dialog and one error box; any further message
                    // would raise the count.
                    Assert.Equal(2, answered);
                }
                // Disposing the timer stops it, so dialogs shown later are not answered.
                answer.Dispose();
            }
        }

        [Fact]
        public void NumbersAreFoundByType()
        {
            Contact c = AddContact(7, "Gus", Home, "1", Mobile, "2");

            // Numbers were added Home then Mobile, so IndexOf(Mobile) is 1.
            Assert.Equal(1, c.Numbers.IndexOf(Mobile));
            Assert.Equal("1", c.Numbers[Home].Number);
            Assert.Equal(-1, c.Numbers.IndexOf(ContactNumberType.PagerNumber));
            // For an absent type the type indexer returns null, while IndexOf returns -1.
            Assert.Null(c.Numbers[ContactNumberType.PagerNumber]);
            // A list entry for a type the contact lacks, or for an unknown contact, is not made.
            Assert.Null(ContactsManager.GetDLItem(7, ContactNumberType.PagerNumber));
            Assert.Null(ContactsManager.GetDLItem(8, Mobile));
        }

        [Fact]
        public void TypeMenuMovesATypeToTheSlotWithItsNumber()
        {
            // The contact has only a Mobile number, which the form shows in slot 1 before the menu
            // is used.
            Contact gus = new Contact(7, "Gus");
            gus.Numbers.Add(new ContactNumber(Mobile, "2"));
            using (ContactDetailForm f = new ContactDetailForm())
            {
                f.Contact = gus;
                // Show makes the form visible, and Button.PerformClick does nothing for a control
                // that cannot be selected.
                f.Show();
                // Slot 2, Primary and empty, takes Mobile from slot 1.
                Field<Button>(f, "number2ChangeButton").PerformClick();
                ContextMenuStrip menu = Field<ContextMenuStrip>(f, "contextMenuStrip1");
                // The menu items carry their type name as a string Tag, and that is how the Mobile
                // item is found.
                ToolStripItem mobile = menu.Items.Cast<ToolStripItem>().First(i => (string)i.Tag == "MobileTelephoneNumber");
                // What a mouse click on the menu item raises.
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(mobile) });
                TextBox slot1 = Field<TextBox>(f, "number1TextBox"), slot2 = Field<TextBox>(f, "number2TextBox");
                // Each slot's Tag holds the name of the type it shows; after the move, slot 2
                // shows Mobile with its number.
                Assert.Equal("MobileTelephoneNumber", slot2.Tag);
                Assert.Equal("2", slot2.Text);
                Assert.Equal("2", gus.Numbers[Mobile].Number);
                // Slot 1 moved to a type no slot shows, and edits that type's number.
                Assert.Equal("AssistantTelephoneNumber", slot1.Tag);
                Assert.Equal("", slot1.Text);
                // Typing into slot 1 writes straight to the contact's AssistantTelephoneNumber
                // entry and leaves Mobile unchanged.
                slot1.Text = "9";
                Assert.Equal("9", gus.Numbers[ContactNumberType.AssistantTelephoneNumber].Number);
                Assert.Equal("2", gus.Numbers[Mobile].Number);
            }
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a private instance field by name. GetField returns null for a wrong name, and
            // this line then throws NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        [Fact]
        public void ListDropsANumberThatWasEmptiedOrRemovedWithAllContacts()
        {
            DistributionListCollection lists = EmptyLists();
            Contact gus = AddContact(7, "Gus", Home, "1", Mobile, "2");
            Contact hal = AddContact(9, "Hal", Mobile, "3");
            DistributionList dl = new DistributionList(2, "Both");
            dl.Numbers.Add(ContactsManager.GetDLItem(7, Home));
            dl.Numbers.Add(ContactsManager.GetDLItem(7, Mobile));
            dl.Numbers.Add(ContactsManager.GetDLItem(9, Mobile));
            lists.Add(dl);

            // Emptying a number and calling UpdateContact removes that entry, which leaves contact
            // 7's Mobile and contact 9's Mobile in their order.
            gus.Numbers[Home].Number = "";
            DistributionListManager.UpdateContact(gus);
            Assert.Equal(new[] { "2", "3" }, dl.Numbers.Select(i => i.ContactNumber.Number));

            // Each Remove also drops that contact's entries, so the list ends with none.
            foreach (Contact c in ContactsManager.Contacts)
                ContactsManager.Contacts.Remove(c);
            Assert.Equal(0, dl.Numbers.Count);
        }

        /// <summary>
        /// Puts the given handlers in place of the main window's (BeginInvoke takes one target
        /// only) and gives the background load and save a status bar on this test's thread.
        /// </summary>
        private static ToolStripStatusLabel Background(ContactsManager.ContactsLoadHandler load, ContactsManager.ContactsSaveHandler save, DistributionListManager.DLSaveHandler dlSave)
        {
            // Subtracting the managers' own Load and Save leaves only the given handlers. Removing
            // a delegate that was never added has no effect, so this runs whether or not a main
            // window subscribed them.
            ContactsManager.ContactsLoad -= ContactsManager.Load;
            ContactsManager.ContactsSave -= ContactsManager.Save;
            DistributionListManager.DLLoad -= DistributionListManager.Load;
            DistributionListManager.DLSave -= DistributionListManager.Save;
            ContactsManager.ContactsLoad += load;
            ContactsManager.ContactsSave += save;
            // DLLoad gets no replacement, because these tests start no background list load; a
            // null handler adds nothing to an event.
            DistributionListManager.DLSave += dlSave;
            Form form = new Form();
            // Reading Handle creates the window on this thread, which makes it the thread that
            // status updates are marshalled to.
            IntPtr handle = form.Handle;
            ToolStripStatusLabel status = new ToolStripStatusLabel();
            StatusManager.Init(form, status, new ToolStripProgressBar());
            return status;
        }

        private static bool FileOperationPending()
        {
            // The tests wait for this private static flag to turn false, which they take as the
            // sign that the queued load and save have finished.
            return (bool)typeof(ContactsManager).GetField("bFileOperationPending", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void SaveAskedForDuringABackgroundLoadWritesTheLoadedContacts()
        {
            string file = Path.Combine(dir, "Contacts.xml");
            ContactsManager.ContactsLoadHandler load = () => new[] { new Contact(1, "Anna"), new Contact(2, "Bert") };
            System.Threading.ManualResetEvent saved = new System.Threading.ManualResetEvent(false);
            // The save handler signals the event after writing, which releases the paused refill.
            ContactsManager.ContactsSaveHandler save = () => { ContactsManager.Save(file); saved.Set(); };
            // Once the list is cleared, the refill waits for a save to end (2 s at most).
            ContactsManager.ContactsChangedHandler slow = () => { if (ContactsManager.Contacts.Count == 0) saved.WaitOne(2000); };
            Background(load, save, null);
            ContactsManager.ContactsChanged += slow;
            try
            {
                // The save is requested while the load sits between clearing and refilling. The 2
                // s wait widens that window, so a save run at once would write an empty file and
                // the check below would fail.
                ContactsManager.ContactsLoadBegin();
                ContactsManager.ContactsSaveBegin();
                Assert.True(StandIn.WaitFor(() => !FileOperationPending()));
                Assert.Equal(new[] { "Anna", "Bert" }, ContactsManager.Load(file).Select(c => c.DisplayName));
            }
            finally
            {
                // The events are static and outlive this test, so its handlers are detached here.
                ContactsManager.ContactsChanged -= slow;
                ContactsManager.ContactsLoad -= load;
                ContactsManager.ContactsSave -= save;
            }
        }

        [Fact]
        public void BackgroundSavesThatCannotWriteShowTheErrorInTheStatusBar()
        {
            EmptyLists();
            // The gone subdirectory is never created, so both saves fail to write their files.
            string file = Path.Combine(dir, "gone", "Contacts.xml"), lists = Path.Combine(dir, "gone", "DistributionLists.xml");
            ContactsManager.ContactsSaveHandler save = () => ContactsManager.Save(file);
            DistributionListManager.DLSaveHandler dlSave = () => DistributionListManager.Save(lists);
            ToolStripStatusLabel status = Background(null, save, dlSave);
            System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
            // Every text the label takes is recorded, because a later status message may replace
            // the error before the check runs.
            status.TextChanged += delegate { shown.Add(status.Text); };
            try
            {
                ContactsManager.ContactsSaveBegin();
                // The error text shown must include the failing path.
                Assert.True(StandIn.WaitFor(() => shown.Any(t => t.Contains(file)), 10));
                DistributionListManager.DlSaveBegin();
                Assert.True(StandIn.WaitFor(() => shown.Any(t => t.Contains(lists)), 10));
                // The completion message must not have appeared at any point, not even briefly.
                Assert.DoesNotContain(Calmera.Aweg.Client.Localization.Messages.SavingContactComplete, shown);
            }
            finally
            {
                ContactsManager.ContactsSave -= save;
                DistributionListManager.DLSave -= dlSave;
            }
        }

        /// <summary>
        /// Runs load while a timer closes the warning box it shows.
        /// </summary>
        private static T WithWarningClosed<T>(Func<T> load)
        {
            using (Timer timer = new Timer())
            {
                // Every 200 ms the timer closes any open form whose type name contains MessageBox,
                // so the modal warning returns and load can finish.
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    // ToArray takes a copy first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f.GetType().Name.Contains("MessageBox"))
                            f.Close();
                    }
                };
                timer.Start();
                try
                {
                    return load();
                }
                finally
                {
                    // Stopping in finally keeps the timer from closing boxes after load returns or
                    // throws.
                    timer.Stop();
                }
            }
        }

        [Fact]
        public void BrokenFilesWarnAndKeepWhatWasReadBefore()
        {
            string contacts = Path.Combine(dir, "broken.xml");
            // The second contact is written so that it cannot be read; Load is expected to warn
            // and return only the first.
            File.WriteAllText(contacts, "<Contacts><Contact id=\"1\"><DisplayName>Anna</DisplayName><Numbers><MobileTelephoneNumber>111</MobileTelephoneNumber></Numbers></Contact>"
                + "<Contact id=\"2\"><DisplayName>Bad</DisplayName><Numbers><Fax>1</Fax></Numbers></Contact></Contacts>");
            string lists = Path.Combine(dir, "brokenlists.xml");
            // The second list has a non-numeric id and no name.
            File.WriteAllText(lists, "<DistributionLists><DistributionList id=\"2\"><Name>A</Name><Contacts/></DistributionList><DistributionList id=\"x\"/></DistributionLists>");
            try
            {
                Contact c = Assert.Single(WithWarningClosed(() => ContactsManager.Load(contacts)));
                Assert.Equal("Anna", c.DisplayName);
                Assert.False(MainForm.successfulLoading);

                // The flag is reset between the two loads, so the second check proves that the
                // list load clears it too.
                MainForm.successfulLoading = true;
                DistributionList dl = Assert.Single(WithWarningClosed(() => DistributionListManager.Load(lists)));
                Assert.Equal("A", dl.DisplayName);
                Assert.False(MainForm.successfulLoading);
            }
            finally
            {
                // Restoring true keeps the static flag from failing later tests that assert it.
                MainForm.successfulLoading = true;
            }
        }
    }
}
