/*
 * Keeps the shared, static collection of contacts, reads it from and writes it to an XML file, and
 * finds a contact's number by id and type. Loading and saving run asynchronously: the subscribed
 * ContactsLoad or ContactsSave handler is started with BeginInvoke, and a flag under a lock marks
 * the file operation as pending. Each Begin method first waits, while pumping UI messages, until
 * the previous operation has cleared that flag. A finished load replaces the collection's contents
 * and then starts the distribution list load, and both completions post localized status text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using Calmera.Aweg.Client;
using System.Windows.Forms;
using Calmera.Aweg.Client.Localization;
using System.Threading;

namespace Calmera.Aweg.Client
{
    public class ContactsManager
    {
        #region private Members
        /// <summary>
        /// True by default; when false, ContactsChangedEvent raises nothing.
        /// </summary>
        private static bool _eventsEnabled = true; 
        #endregion
        
        #region Contacts Collection
        /// <summary>
        /// One instance for the program's lifetime; a load clears and refills it rather than
        /// replacing it.
        /// </summary>
        private static ContactsCollection _contacts = new ContactsCollection();
        internal static ContactsCollection Contacts
        {
            get { return ContactsManager._contacts; }
        }

        #endregion

        #region App Events
        /// <summary>
        /// The handler returns the loaded contacts, which ContactsLoadEnd copies into Contacts.
        /// </summary>
        public delegate Contact[] ContactsLoadHandler();
        public static event ContactsLoadHandler ContactsLoad;

        public delegate void ContactsSaveHandler();
        public static event ContactsSaveHandler ContactsSave;

        public delegate void ContactsChangedHandler();
        public static event ContactsChangedHandler ContactsChanged;

        /// <summary>
        /// Only ContactsChangedEvent checks this, so setting it false silences ContactsChanged
        /// without affecting load or save.
        /// </summary>
        internal static bool EventsEnabled
        {
            get { return ContactsManager._eventsEnabled; }
            set { ContactsManager._eventsEnabled = value; }
        }

        #endregion

        #region static Methods


        /// <summary>
        /// Returns a new DistributionListItem from the contact based on the id and numberType.
        /// Returns null if the id does not exists.
        /// </summary>
        public static DistributionListItem GetDLItem(object id, ContactNumberType type)
        {
            // Linear search that unboxes both ids as int, so a contact or argument whose id is not
            // a boxed int throws InvalidCastException.
            foreach (Contact c in ContactsManager._contacts)
            {
                if ((int)c.ID == (int)id)
                {
                    // The first number of the requested type wins; if the matching contact has
                    // none, the search stops with null and later contacts with the same id are not
                    // checked.
                    foreach (ContactNumber number in c.Numbers)
                    {
                        if (number.Type == type)
                        {
                            return new DistributionListItem(c.ID, c.DisplayName, number.Type, number.Number);
                        }
                    }
                    //We found the contact but he has no number of that type
                    return null;
                }
            }
            //we did not find the contact
            return null;
        }

        internal static Contact[] Load()
        {
            return Load(Helper.ContactsFileName);
        }

        /// <summary>
        /// This methods supports the old file which was without a namespace.
        /// </summary>
        internal static Contact[] Load(string fileName)
        {
            List<Contact> theContacts = new List<Contact>();
            try
            {
                // A missing file is not an error: an empty array is returned with no warning.
                if (!File.Exists(fileName))
                {
                    return theContacts.ToArray();
                }

                XmlDocument document = new XmlDocument();
                document.Load(fileName);
                // Each non-comment child of the root must be a Contact element with an id
                // attribute and DisplayName and Numbers children; any child that is not an element
                // or lacks these parts throws and ends the loop in the catch.
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    if (!(node is XmlComment))
                    {
                        XmlElement entry = (XmlElement)node;
                        // A missing or non-numeric id attribute throws here.
                        Contact c = new Contact(Convert.ToInt32(entry.Attributes["id"].Value));
                        c.DisplayName = entry["DisplayName"].InnerText;
                        foreach (XmlNode numberNode in entry["Numbers"].ChildNodes)
                        {
                            if (!(numberNode is XmlComment))
                            {
                                // Each number element's name must match a ContactNumberType member
                                // name exactly, as Save writes it; an unknown name throws.
                                ContactNumberType type = (ContactNumberType)Enum.Parse(typeof(ContactNumberType), numberNode.Name);
                                c.Numbers.Add(new ContactNumber(type, numberNode.InnerText));
                            }
                        }
                        theContacts.Add(c);
                    }
                }
            }
            catch
            {
                // Any failure shows a warning and marks loading unsuccessful, yet the contacts
                // parsed before the failure are still returned.
                MessageBox.Show(Localization.Messages.InvalidAddrBookMessage,
                    Localization.Messages.InvalidAddrBookMessageTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                MainForm.successfulLoading = false;
            }
            return theContacts.ToArray();
        }

        internal static void Save()
        {
            // Does nothing if the folder already exists; the writer below needs it to create the
            // file.
            Directory.CreateDirectory(Helper.ApplicationDataFolder);
            Save(Helper.ContactsFileName);
        }
        internal static void Save(string filename)
        {
            // Creates or overwrites the file at once, so a save that fails part way leaves a
            // truncated file.
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("Contacts");

                // Finds the highest int id so new contacts get fresh ones; non-int ids are
                // ignored. Example: ids 2, 5 and -1 give 5, the increment makes 6, and the -1
                // contact is written as 6. If every id is -1, the new ids start at 0.
                int maxId = -1;
                foreach (Contact c in ContactsManager.Contacts)
                {
                    if (c.ID is int && (int)c.ID > maxId)
                    {
                        maxId = (int)c.ID;
                    }
                }
                maxId++;//we need an id for a new Group

                foreach (Contact c in ContactsManager.Contacts)
                {
                    if (c.ID is int)
                    {
                        if ((int)c.ID == int.MinValue)//distribution list etc..
                        {
                            continue;
                        }
                        // The new id is stored on the contact itself, so it stays in the in-memory
                        // collection after the save.
                        if ((int)c.ID == -1)//new Distribution Group
                        {
                            c.ID = maxId;
                            maxId++;
                        }
                    }

                    writer.WriteStartElement("Contact");
                    // Non-int ids are written through ToString, and Load reads this back with
                    // Convert.ToInt32, so it must be numeric text to load again.
                    writer.WriteAttributeString("id", c.ID.ToString());

                    writer.WriteElementString("DisplayName", c.DisplayName);
                    writer.WriteStartElement("Numbers");
                    foreach (ContactNumber cNr in c.Numbers)
                    {
                        // The element is named after the enum member, which is the name Load
                        // parses back into a ContactNumberType.
                        writer.WriteElementString(cNr.Type.ToString(), cNr.Number);
                    }
                    writer.WriteEndElement();//Numbers

                    writer.WriteEndElement();//Contact
                }

                writer.WriteEndElement();//Contacts
            }
            finally
            {
                // Closed also when writing fails, so the file is not left open.
                writer.Close();
            }
        }

        /// <summary>
        /// Guards bFileOperationPending, which is true from the start of an async load or save
        /// until its completion callback clears it.
        /// </summary>
        private static object oFileAccessLock = new object();
        private static bool bFileOperationPending = false;

        internal static void ContactsLoadBegin()
        {
            // With no subscriber nothing starts and the flag stays false.
            WaitForFileAccess();
            if (ContactsLoad != null)
            {
                lock (oFileAccessLock)
                {
                    bFileOperationPending = true;
                    // The flag is set under the lock before the handler starts, so the callback
                    // cannot clear it before it has been set. The delegate itself is passed as
                    // AsyncState for the callback's check.
                    ContactsLoad.BeginInvoke(new AsyncCallback(ContactsLoadEnd), ContactsLoad);
                }
            }
        }
        /// <summary>
        /// Polls the flag and calls Application.DoEvents between checks, so the UI keeps handling
        /// messages while it waits.
        /// </summary>
        private static void WaitForFileAccess()
        {
            while (true)
            {
                bool bCanAccess;

                lock( oFileAccessLock)
                {
                    bCanAccess = ( ! bFileOperationPending);
                }
                if(bCanAccess)
                {
                    break;
                }

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Async End loading Contacts
        /// </summary>
        private static void ContactsLoadEnd(IAsyncResult result)
        {
            // The delegate was passed as AsyncState, so a non-null state marks a call started by
            // ContactsLoadBegin.
            if (result.IsCompleted && result.AsyncState != null)
            {
                Contact[] contacts = ContactsLoad.EndInvoke(result);
                //we cant assign Contacts = contacts, cause it would remove all events, so we need to remove and add manually.
                ContactsManager.Contacts.Clear();
                ContactsManager.Contacts.AddRange(contacts);

                lock (oFileAccessLock)
                {
                    // The flag is cleared only once Contacts holds the loaded list, so a waiting
                    // save never writes the list while it is cleared and refilled.
                    bFileOperationPending = false;
                }

                // The callback runs on a thread-pool thread, so the application's culture is set
                // here before the localized status text is read.
                Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
                Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

                StatusManager.AddStatusText(Messages.LoadingContactComplete);
                // Distribution list loading starts only after the contacts are in place.
                DistributionListManager.DLLoadBegin();
            }
        }

        internal static void ContactsSaveBegin()
        {
            WaitForFileAccess();
            if (ContactsSave != null)
            {
                lock (oFileAccessLock)
                {
                    bFileOperationPending = true;
                    ContactsSave.BeginInvoke( new AsyncCallback(ContactsSaveEnd), ContactsSave);
                }
            }
        }

        /// <summary>
        /// Async End of saving the Contacts
        /// </summary>
        private static void ContactsSaveEnd(IAsyncResult result)
        {
            if (result.IsCompleted && result.AsyncState!=null)
            {
                // The flag is cleared before EndInvoke, so a failing save still lets waiting
                // callers go on.
                lock (oFileAccessLock)
                {
                    bFileOperationPending = false;
                }

                try
                {
                    // Rethrows any exception the save handler raised.
                    ContactsSave.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    // A save that failed (e.g. the file cannot be written) is shown in the status
                    // bar; rethrown on this thread-pool callback it would end the program.
                    StatusManager.AddStatusText(ex.Message);
                    return;
                }
                Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
                Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;

                StatusManager.AddStatusText(Messages.SavingContactComplete);
            }
        }

        /// <summary>
        /// Triggers the ContactsChanged Event if it is enabled and not null.
        /// </summary>
        internal static void ContactsChangedEvent()
        {
            // Subscribers run synchronously on the caller's thread.
            if (ContactsManager.EventsEnabled && ContactsChanged != null)
            {
                ContactsChanged();
            }
        }

        #endregion
    }
}
