/*
 * Keeps the application's distribution lists in one shared static collection and maps them to and
 * from an XML file of DistributionList elements, each holding a Name and a list of Contact
 * entries. Loading and saving go through static events that are started asynchronously with
 * BeginInvoke. The load callback fills the shared collection from the returned array, and both
 * callbacks report the outcome in the status bar. Contact edits and deletions are pushed into the
 * lists by UpdateContact and DeleteContact. DistributionLists is only assigned in DLLoadEnd, so
 * the other members need a completed load before they use it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;

using Calmera.Aweg.Client.Localization;
using System.Threading;

namespace Calmera.Aweg.Client
{
    public class DistributionListManager
    {

        /// <summary>
        /// A subscriber supplies the lists to load, for example by returning Load(); only the
        /// result of the call made in DLLoadBegin reaches DLLoadEnd.
        /// </summary>
        public delegate DistributionList[] DLLoadHandler();
        public static event DLLoadHandler DLLoad;
        public delegate void DLSaveHandler();
        public static event DLSaveHandler DLSave;
        public delegate void DLChangeHandler();
        /// <summary>
        /// Raised only through DLChangedEvent, and only while EventsEnabled is true.
        /// </summary>
        public static event DLChangeHandler DLChanged;

        internal static DistributionListCollection DistributionLists { get; private set; }


        
        //If true every change of contacts are reporting changes to the distribution lists
        internal static bool EventsEnabled { get; set; }

        /// <summary>
        /// Returns one more than the largest existing ID, never less than 2. IDs 3 and 7 give 8,
        /// and an empty collection gives 2. Each ID is unboxed as int, so an ID holding another
        /// type throws InvalidCastException.
        /// </summary>
        public static int GetNewId()
        {
            int result = 1;
            foreach (DistributionList dl in DistributionLists)
            {
                if ((int)dl.ID > result)
                {
                    result = (int)dl.ID;
                }
            }
            result++;
            return result;		
        }
        
        public static DistributionList GetList(object id)
        {
            return DistributionLists[id];
        }

        /// <summary>
        /// Returns -1 when the indexer finds no list for the id, so callers can tell a missing list
        /// from an empty one (0).
        /// </summary>
        public static int GetMemberCount(object id)
        {
            if (DistributionLists[id] != null)
            {
                return DistributionLists[id].Numbers.Count;
            }
            else
            {
                return -1;
            }
        }

        public static void DeleteDL(object id)
        {
            DistributionLists.Remove(id);
        }

        public static bool Exists(string name)
        {
            foreach (DistributionList dl in DistributionLists)
            {
                if (dl.DisplayName == name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For every list item that points at this contact, the contact's current number of the
        /// same type decides what happens. A missing or empty number removes the item, and a
        /// changed number is copied into it. DLChanged is raised once at the end, and only if
        /// something was removed or updated.
        /// </summary>
        public static void UpdateContact(Contact contact)
        {
            bool saveNeeded = false;

            foreach (DistributionList dl in DistributionLists)
            {
                foreach (DistributionListItem number in dl.Numbers)
                {
                    // Both IDs are unboxed as int, so they are compared by value and not by
                    // reference.
                    if ((int)number.ContactId == (int)contact.ID)
                    {
                        if (contact.Numbers[number.ContactNumber.Type] == null)
                        {
                            dl.Numbers.Remove(number);
                            saveNeeded = true;
                        }
                        else if (contact.Numbers[number.ContactNumber.Type].Number == "")
                        {
                            dl.Numbers.Remove(number);
                            saveNeeded = true;
                        }
                        else if (number.ContactNumber.Number != contact.Numbers[number.ContactNumber.Type].Number)
                        {
                            number.ContactNumber.Number = contact.Numbers[number.ContactNumber.Type].Number;
                            saveNeeded = true;
                        }
                    }
                }
            }
            
            if (saveNeeded)
            {
                DLChangedEvent();        
            }

        }

        /// <summary>
        /// object.Equals compares boxed values, so a boxed 5 matches another boxed 5. Unlike
        /// UpdateContact, this method raises no change event.
        /// </summary>
        public static void DeleteContact(object contactId)
        {
            foreach (DistributionList dl in DistributionLists)
            {
                foreach (DistributionListItem li in dl.Numbers)
                {
                    if (object.Equals(li.ContactId, contactId))
                        dl.Numbers.Remove(li);
                }                
            }        
        }

        internal static DistributionList[] Load()
        {
            return Load(Helper.DistributionListsFileName);
        }

        /// <summary>
        /// Returns an empty array when the file does not exist. Any failure while parsing shows a
        /// warning and marks loading as unsuccessful, and the lists finished so far are still
        /// returned. Load also turns EventsEnabled on.
        /// </summary>
        internal static DistributionList[] Load(string fileName)
        {
            EventsEnabled = true;
            List<DistributionList> list = new List<DistributionList>();

            try
            {
                if (!File.Exists(fileName))
                {
                    return list.ToArray();
                }

                XmlDocument xdoc = new XmlDocument();
                // With no resolver, external DTDs and entities named in the file are not fetched.
                xdoc.XmlResolver = null;
                xdoc.Load(fileName);
                foreach (XmlNode listNode in xdoc.DocumentElement.ChildNodes)
                {
                    // Comment nodes directly under the root are skipped, and every other child is
                    // cast to XmlElement. Other node kinds, or a missing id, Name or Contacts, end
                    // in the catch block.
                    if (!(listNode is XmlComment))
                    {
                        DistributionList distri = new DistributionList();
                        XmlElement listElement = (XmlElement)listNode;
                        distri.ID = int.Parse(listElement.Attributes["id"].Value);
                        distri.DisplayName = listElement["Name"].InnerText;
                        foreach (XmlNode nodeNumber in listNode["Contacts"].ChildNodes)
                        {
                            XmlElement number = (XmlElement)nodeNumber;
                            object contactId = int.Parse(number.Attributes["id"].Value);
                            string typeName = number.Attributes["type"].Value;
                            // The type name must match an enum member name exactly, which is how
                            // Save writes it with ToString().
                            ContactNumberType type = (ContactNumberType)Enum.Parse(typeof(ContactNumberType), typeName);
                            DistributionListItem item = ContactsManager.GetDLItem(contactId, type);
                            // A contact or number that ContactsManager no longer knows gives null
                            // and is left out of the list.
                            if (item != null)
                            {

                                distri.Numbers.Add(item);
                            }
                        }
                        list.Add(distri);
                    }
                }
            }
            catch
            {
                MessageBox.Show(Messages.InvalidDLMessage,
                    Messages.InvalidDLMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainForm.successfulLoading = false;
                
            }
            return list.ToArray();
        }

        internal static void Save()
        {
            // Creates the data folder first, because the writer cannot create missing directories.
            Directory.CreateDirectory(Helper.ApplicationDataFolder);
            Save(Helper.DistributionListsFileName);
        }

        /// <summary>
        /// Writes the layout that Load reads: a DistributionLists root, then each list with an id
        /// attribute, a Name and Contacts. Each Contact gets an id and a type attribute.
        /// </summary>
        internal static void Save(string fileName)
        {         
            //Save the XML

            XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8);
            try
            {
                writer.Formatting = Formatting.Indented;

                writer.WriteStartDocument();          

                writer.WriteStartElement("DistributionLists");

                foreach (DistributionList dl in DistributionLists)
                {
                    writer.WriteStartElement("DistributionList");
                    writer.WriteAttributeString("id", dl.ID.ToString());

                    writer.WriteElementString("Name", dl.DisplayName);
                    writer.WriteStartElement("Contacts");

                    foreach (DistributionListItem number in dl.Numbers)
                    {
                        writer.WriteStartElement("Contact");
                        writer.WriteAttributeString("id", number.ContactId.ToString());
                        writer.WriteAttributeString("type", number.ContactNumber.Type.ToString());
                        writer.WriteEndElement();
                    }                        
                    writer.WriteEndElement();
                    writer.WriteEndElement();            
                }
                writer.WriteEndElement();
            }
            finally
            {
                // Closing in finally releases the file handle even when writing throws.
                writer.Close();
            }
        }
        #region Async methods used to load and save the distribution collection
        /// <summary>
        /// The event is run on a thread-pool thread. The delegate itself is passed as the state, so
        /// the callback's AsyncState check is true for every call started here.
        /// </summary>
        internal static void DLLoadBegin()
        {
            if (DistributionListManager.DLLoad != null)
            {
                DistributionListManager.DLLoad.BeginInvoke(
                    new AsyncCallback(DistributionListManager.DLLoadEnd),
                    DistributionListManager.DLLoad);
            }
        }

        internal static void DlSaveBegin()
        {
            if (DistributionListManager.DLSave != null)
            {
                DistributionListManager.DLSave.BeginInvoke(
                    new AsyncCallback(DistributionListManager.DLSaveEnd),
                    DistributionListManager.DLSave);
            }
        }

        /// <summary>
        /// EndInvoke rethrows any exception thrown by the save handler, so failures are caught at
        /// that point.
        /// </summary>
        private static void DLSaveEnd(IAsyncResult result)
        {
            if (result.IsCompleted && result.AsyncState != null)
            {
                try
                {
                    DistributionListManager.DLSave.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    // A failed save is shown in the status bar instead of ending the program
                    // from this thread-pool callback.
                    StatusManager.AddStatusText(ex.Message);
                    return;
                }
                // Thread-pool threads do not carry the application's culture, so it is set before
                // the localized Messages text is read.
                System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
                System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;
                StatusManager.AddStatusText(Messages.SavingDLComplete);
            }
        }

        /// <summary>
        /// EndInvoke is not wrapped in a try here, so an exception from the load handler escapes
        /// this callback.
        /// </summary>
        private static void DLLoadEnd(IAsyncResult result)
        {
            if (result.IsCompleted && result.AsyncState != null)
            {
                DistributionList[] lists = DistributionListManager.DLLoad.EndInvoke(result);
                // The existing collection is reused by clearing it, so anything that holds a
                // reference to it sees the new contents. A new collection is created only on the
                // first load.
                if (DistributionListManager.DistributionLists == null)
                {
                    DistributionListManager.DistributionLists = new DistributionListCollection();
                }
                else
                {
                    DistributionListManager.DistributionLists.Clear();
                }
                DistributionListManager.DistributionLists.AddRange(lists);

                System.Threading.Thread.CurrentThread.CurrentCulture = AppLanguage.AppCultureInfo;
                System.Threading.Thread.CurrentThread.CurrentUICulture = AppLanguage.AppCultureInfo;
                StatusManager.AddStatusText(Messages.LoadingDLComplete);
            }
        }

#endregion

        /// <summary>
        /// Both conditions are checked together, so the event is not raised while no one is
        /// subscribed or while EventsEnabled is false.
        /// </summary>
        internal static void DLChangedEvent()
        {
            if (EventsEnabled && DLChanged != null)
            {
                DLChanged();
            }
        }        
    }
}
