using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Calmera.Aweg.Client
{
  /// <summary>
  /// This class describes a message that is stored in an external file.
  /// </summary>
    internal class SMSMessageFile
    {
        private List<Recipient> _recipients;
        private string _message;
        private bool _report;
        private bool _voice;
        private bool _aNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="SMSMessageFile"/> class.
        /// </summary>
        public SMSMessageFile()
        {
            _recipients = new List<Recipient>();
        }

        /// <summary>
        /// Gets the recipients.
        /// </summary>
        /// <value>The recipients.</value>
        public List<Recipient> Recipients
        {
            get { return this._recipients; }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a report is requested.
        /// </summary>
        /// <value><c>true</c> if [report]; otherwise, <c>false</c>.</value>
        public bool Report
        {
            get { return this._report; }
            set { this._report = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message should be sent as a voice message.
        /// </summary>
        /// <value><c>true</c> if [voice]; otherwise, <c>false</c>.</value>
        public bool Voice
        {
            get { return this._voice; }
            set { this._voice = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message should be sent "anonymously".
        /// </summary>
        /// <value><c>true</c> if [ANumber]; otherwise, <c>false</c>.</value>
        public bool ANumber
        {
            get { return this._aNumber; }
            set { this._aNumber = value; }
        }

        /// <summary>
        /// Populates a new instance of the <see cref="SMSMessageFile"/> class, 
        /// using the information from the given XML file.
        /// </summary>
        /// <param name="filename">The filename (should have an extension ".xml").</param>
        /// <returns>A new instance of <see cref="SMSMessageFile"/>.</returns>
        public static SMSMessageFile Load(string filename)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the document loads without fetching any external DTD or entity the
            // file refers to.
            doc.XmlResolver = null;
            doc.Load(filename);

            SMSMessageFile result = new SMSMessageFile();
            // Message, Report, Voice, ANumber and Recipients must all exist under the root. For a
            // missing one the indexer returns null and this lookup throws.
            result.Message = doc.DocumentElement["Message"].InnerText;
            // Convert.ToBoolean accepts "True" or "False" in any case, which is what Save writes.
            // Any other text throws a FormatException.
            result.Report = Convert.ToBoolean(doc.DocumentElement["Report"].InnerText);
            result.Voice = Convert.ToBoolean(doc.DocumentElement["Voice"].InnerText);
            result.ANumber = Convert.ToBoolean(doc.DocumentElement["ANumber"].InnerText);
            foreach (XmlNode childNode in doc.DocumentElement["Recipients"].ChildNodes)
            {
              // Comments inside Recipients are skipped. Any other node that is not an element
              // fails the cast below.
              if (childNode is XmlComment)
                continue;
                
              XmlElement element = (XmlElement)childNode;
                string displayName = null;
                // displayName is optional because Save leaves it out when it is null or empty. In
                // that case the recipient comes back as a typed number with a null name.
                if (element.Attributes["displayName"] != null)
                {
                    displayName = element.Attributes["displayName"].Value;
                }
                // The number attribute is required; a Recipient element without it throws here.
                result.Recipients.Add(displayName == null ? new Recipient(element.Attributes["number"].Value) : new Recipient(displayName, element.Attributes["number"].Value));
            }
            return result;
        }

        /// <summary>
        /// Saves the current message to external file.
        /// </summary>
        /// <param name="filename">The filename (should have an extension ".xml").</param>
        public void Save(string filename)
        {
          // Open XML file
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);

          // Beginning of the file
            writer.WriteStartDocument();
            // Load finds its elements by name under the document element and never checks this
            // root name or the element order.
            writer.WriteStartElement("SMSMessage");

          // Add recipients
            writer.WriteStartElement("Recipients");
            foreach (Recipient recipient in _recipients)
            {
                writer.WriteStartElement("Recipient");
                if (!string.IsNullOrEmpty(recipient.DisplayName))
                {
                    writer.WriteAttributeString("displayName", recipient.DisplayName);
                }
                writer.WriteAttributeString("number", recipient.Number);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

          // Write message features
            writer.WriteElementString("Message", _message);
            // bool.ToString writes "True" or "False", which Load turns back into the flag.
            writer.WriteElementString("Report", _report.ToString());
            writer.WriteElementString("Voice", _voice.ToString());
            writer.WriteElementString("ANumber", _aNumber.ToString());

          // Finish
            writer.WriteEndElement();
            // Close flushes and releases the file; until then the document on disk is incomplete.
            writer.Close();
        }
    }
}
