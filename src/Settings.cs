using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// Represents the aplication settings class. This class cannot be inherited.
    /// </summary>
    internal static class Settings
    {
        private static String _connectionAddress;
        private static String _connectionUserName;
        private static String _connectionPassword;
        private static Boolean _proxyEnabled;
        private static String _proxyHost;
        private static String _proxyPort;
        private static Boolean _proxyAuthorized;
        private static String _proxyUserName;
        private static String _proxyPassword;
        private static Boolean _showSendDetails;
        private static Boolean _showConnectingDetails;
        private static bool _newSMSReport;
        private static bool _newSMSVoice;
        private static bool _newSMSANumber;

        private static bool _sendCSVRandom;
        private static bool _sendCSVReport;
        private static bool _sendCSVVoice;
        private static bool _sendCSVANumber;

        private static bool _toPC;
        private static String _smsAvability;
        private static String _smsAvabilityList;

        private static int _redirectingIncomingMessages;
        private static String _redirectingEmail;
        private static String _redirectingNumber;
        private static String _aNumber;

        private static DateTime? _expireDate;
        private static String _accountNumber;
        private static Double? _moneyLeft;

        private static String _localization;

        /// <summary>
        /// Runs on the first access to any member, so values are always loaded from disk before the
        /// first read.
        /// </summary>
        static Settings()
        {
            Reload();
        }
        /// <summary>
        /// Gets or sets the connection address.
        /// </summary>
        /// <value>The connection address.</value>
        internal static String ConnectionAddress
        {
            get
            {
                return _connectionAddress;
            }
            set
            {
                if (value.Length >= 8)
                {
                    string tempValue = value.Remove(8, value.Length - 8);

                    if (tempValue == "https://")
                    {
                        _connectionAddress = value;
                    }
                    else if (tempValue.Remove(7, 1) == "http://")
                    {
                        _connectionAddress = "https://" + value.Remove(0, 7);
                    }
                    else
                    {
                        _connectionAddress = "https://" + value;
                    }
                }
                else
                {
                    _connectionAddress = "https://" + value;
                }
            }
        }
        internal static String Localization {
            get { return _localization; }
            set { _localization = value; }
        }

        /// <summary>
        /// Gets or sets the connection user name.
        /// </summary>
        /// <value>The connection user name.</value>
        internal static String ConnectionUserName
        {
            get { return _connectionUserName; }
            set { _connectionUserName = value; }
        }
        /// <summary>
        /// Gets or sets the connection password.
        /// </summary>
        /// <value>The connection password.</value>
        internal static String ConnectionPassword
        {
            get { return _connectionPassword; }
            set { _connectionPassword = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use proxy].
        /// </summary>
        /// <value><c>true</c> if [use proxy] is enabled; otherwise, <c>false</c>.</value>
        internal static Boolean ProxyEnabled
        {
            get
            {
                return _proxyEnabled;
            }
            set
            {
                _proxyEnabled = value;
            }
        }
        /// <summary>
        /// Gets or sets the proxy host.
        /// </summary>
        /// <value>The proxy host.</value>
        internal static String ProxyHost
        {
            get { return _proxyHost; }
            set { _proxyHost = value; }
        }
        /// <summary>
        /// Gets or sets the proxy port.
        /// </summary>
        /// <value>The proxy port.</value>
        internal static String ProxyPort
        {
            get { return _proxyPort; }
            set { _proxyPort = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether proxy is authorized.
        /// </summary>
        /// <value><c>true</c> if proxy is authorized; otherwise, <c>false</c>.</value>
        internal static Boolean ProxyAuthorized
        {
            get { return _proxyAuthorized; }
            set { _proxyAuthorized = value; }
        }
        /// <summary>
        /// Gets or sets the proxy user name.
        /// </summary>
        /// <value>The proxy user name.</value>
        internal static String ProxyUserName
        {
            get { return _proxyUserName; }
            set { _proxyUserName = value; }
        }
        /// <summary>
        /// Gets or sets the proxy password.
        /// </summary>
        /// <value>The proxy password.</value>
        internal static String ProxyPassword
        {
            get { return _proxyPassword; }
            set { _proxyPassword = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show [send details].
        /// </summary>
        /// <value><c>true</c> if [show send details]; otherwise, <c>false</c>.</value>
        internal static Boolean ShowSendDetails
        {
            get { return _showSendDetails; }
            set { _showSendDetails = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to show [connection details].
        /// </summary>
        /// <value><c>true</c> if [show connection details]; otherwise, <c>false</c>.</value>
        internal static Boolean ShowConnectionDetails
        {
            get { return _showConnectingDetails; }
            set { _showConnectingDetails = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a new report SMSs
        /// should be downloaded from the server when [check for new SMSs] action
        /// is performed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if should download new report SMSs from server; otherwise, <c>false</c>.
        /// </value>
        internal static bool NewSMSReport
        {
            get { return _newSMSReport; }
            set { _newSMSReport = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether a new voice SMSs
        /// should be downloaded from the server when [check for new SMSs] action
        /// is performed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if should download new voice SMSs from server; otherwise, <c>false</c>.
        /// </value>
        internal static bool NewSMSVoice
        {
            get { return _newSMSVoice; }
            set { _newSMSVoice = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether a new SMSs sent to a-number
        /// should be downloaded from the server when [check for new SMSs] action
        /// is performed.
        /// </summary>
        /// <value>
        ///     <c>true</c> if should download new SMSs sent to a-number from server; otherwise, <c>false</c>.
        /// </value>
        internal static bool NewSMSANumber
        {
            get { return _newSMSANumber; }
            set { _newSMSANumber = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a SMSs for sending from the server
        /// should be loaded from CSV group [Random].
        /// </summary>
        /// <value>
        ///     <c>true</c> if should be loaded from CSV group [Random]; otherwise, <c>false</c>.
        /// </value>
        internal static bool SendCSVRandom
        {
            get { return _sendCSVRandom; }
            set { _sendCSVRandom = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether a SMSs for sending from the server
        /// should be loaded from CSV group [Report].
        /// </summary>
        /// <value>
        ///     <c>true</c> if should be loaded from CSV group [Report]; otherwise, <c>false</c>.
        /// </value>
        internal static bool SendCSVReport
        {
            get { return _sendCSVReport; }
            set { _sendCSVReport = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether a SMSs for sending from the server
        /// should be loaded from CSV group [Voice].
        /// </summary>
        /// <value>
        ///     <c>true</c> if should be loaded from CSV group [Voice]; otherwise, <c>false</c>.
        /// </value>
        internal static bool SendCSVVoice
        {
            get { return _sendCSVVoice; }
            set { _sendCSVVoice = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether a SMSs for sending from the server
        /// should be loaded from CSV group [ANumber].
        /// </summary>
        /// <value>
        ///     <c>true</c> if should be loaded from CSV group [ANumber]; otherwise, <c>false</c>.
        /// </value>
        internal static bool SendCSVANumber
        {
            get { return _sendCSVANumber; }
            set { _sendCSVANumber = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to redirect incoming messages to this computer.
        /// </summary>
        /// <value><c>true</c> if redirect incoming messages to this computer; otherwise, <c>false</c>.</value>
        internal static bool ToPC
        {
            get { return _toPC; }
            set { _toPC = value; }
        }
        /// <summary>
        /// Gets or sets the SMS avability.
        /// </summary>
        /// <value>The SMS avability.</value>
        internal static String SmsAvability
        {
            get { return _smsAvability; }
            set { _smsAvability = value; }
        }
        /// <summary>
        /// Gets or sets the SMS avability list.
        /// </summary>
        /// <value>The SMS avability list.</value>
        internal static String SMSAvabilityList
        {
            get { return _smsAvabilityList; }
            set { _smsAvabilityList = value; }
        }

        /// <summary>
        /// Gets or sets the redirecting incoming messages. (0 - email, 1 - phone number)
        /// </summary>
        /// <value>The redirecting incoming messages.</value>
        internal static int RedirectingIncomingMessages
        {
            get { return _redirectingIncomingMessages; }
            set { _redirectingIncomingMessages = value; }
        }
        /// <summary>
        /// Gets or sets the redirecting email.
        /// </summary>
        /// <value>The redirecting email.</value>
        internal static String RedirectingEmail
        {
            get { return _redirectingEmail; }
            set { _redirectingEmail = value; }
        }
        /// <summary>
        /// Gets or sets the redirecting number.
        /// </summary>
        /// <value>The redirecting number.</value>
        internal static String RedirectingNumber
        {
            get { return _redirectingNumber; }
            set { _redirectingNumber = value; }
        }

        /// <summary>
        /// Gets or sets the a number.
        /// </summary>
        /// <value>The a number.</value>
        internal static String ANumber
        {
            get { return _aNumber; }
            set { _aNumber = value; }
        }
        /// <summary>
        /// Gets or sets the account number.
        /// </summary>
        /// <value>The account number.</value>
        internal static String AccountNumber
        {
            get { return _accountNumber; }
            set { _accountNumber = value; }
        }
        /// <summary>
        /// Gets the account money left.
        /// </summary>
        /// <value>The account money left.</value>
        internal static String AccountMoneyLeft
        {
            get
            {
                // The "0.##" format prints at most two decimals and drops trailing zeros. For
                // example 15.5 gives "15.5", 15.0 gives "15" and 15.456 gives "15.46". The getter
                // returns null until a value has been set.
                if (_moneyLeft.HasValue) return _moneyLeft.Value.ToString("0.##");
                else return null;
            }
            set
            {
                // The last three characters of the input are removed before parsing, so the input
                // needs a three-character suffix. For example "15.50abc" is stored as 15.5.
                // Parsing uses the current culture's number format, and the value is never written
                // to the settings file.
                _moneyLeft = double.Parse(value.Remove(value.Length - 3));
            }
        }
        /// <summary>
        /// Gets expire date.
        /// </summary>
        /// <value>The expire date.</value>
        internal static String AccountExpireDate
        {
            get
            {
                // The date is shown as day.month.year, for example "05.03.2013", and the getter
                // returns null until a date is set.
                if (_expireDate.HasValue) return _expireDate.Value.ToString("dd.MM.yyyy");
                else return null;
            }
            set
            {
                // Parsing uses the current culture. The date is kept only in memory, because Save
                // does not write it.
                _expireDate = DateTime.Parse(value);
            }
        }

        /// <summary>
        /// Reloads the settings.
        /// </summary>
        internal static void Reload()
        {
            //Set default values
            if (AppVersion.Company == "Calmera")
            {
                // The default gateway depends on AppVersion.Company and is used when the file is
                // missing or has no usable Address.
                _connectionAddress = "https://gateway3.vendor.example";
            }
            else
            {
                _connectionAddress = "https://gateway.operator.example";
            }
                        
            // Every field is reset before the file is read. An element that is absent or
            // unreadable therefore leaves its default in place rather than a value from an earlier
            // load.
            _connectionUserName = null;
            _connectionPassword = null;

            _proxyEnabled = false;
            _proxyHost = null;
            _proxyPort = null;
            _proxyAuthorized = false;
            _proxyUserName = null;
            _proxyPassword = null;

            _showSendDetails = false;
            _showConnectingDetails = false;

            _newSMSReport = false;
            _newSMSVoice = false;
            _newSMSANumber = false;

            _sendCSVRandom = false;
            _sendCSVReport = false;
            _sendCSVVoice = false;
            _sendCSVANumber = false;

            _smsAvability = null;
            _toPC = false;
            _smsAvabilityList = null;

            _redirectingIncomingMessages = 0;
            _redirectingEmail = null;
            _redirectingNumber = null;
            _aNumber = null;

            // The account details are never saved, so every Reload clears them until they are set
            // again.
            _expireDate = null;
            _accountNumber = null;
            _moneyLeft = null;
            _localization = null;

            //Load settings from file
            if (File.Exists(Helper.SettingsFileName))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Helper.SettingsFileName);

                    // Values are loaded through the property setters, so a stored address passes
                    // through the same https normalisation as user input.
                    ConnectionAddress = doc.DocumentElement["Connection"]["Address"].InnerText;
                    ConnectionUserName = doc.DocumentElement["Connection"]["UserName"].InnerText;
                    // Stored passwords are encoded by Helper.EncodePassword in Save and must be
                    // decoded with the matching Helper.DecodePassword here.
                    ConnectionPassword = Helper.DecodePassword(doc.DocumentElement["Connection"]["Password"].InnerText);

                    // Lookups guarded by a null check are optional in the file. Unguarded ones,
                    // such as Connection/Address or Proxy/Host, throw when missing, and the catch
                    // below stops loading at that point. Settings read before the failure keep
                    // their loaded values, and everything after keeps its default.
                    if (doc.DocumentElement["Proxy"].Attributes["enabled"] != null)
                        ProxyEnabled = Convert.ToBoolean(doc.DocumentElement["Proxy"].Attributes["enabled"].Value);

                    ProxyHost = doc.DocumentElement["Proxy"]["Host"].InnerText;
                    ProxyPort = doc.DocumentElement["Proxy"]["Port"].InnerText;

                    if (doc.DocumentElement["Proxy"].Attributes["authorized"] != null)
                        ProxyAuthorized = Convert.ToBoolean(doc.DocumentElement["Proxy"].Attributes["authorized"].Value);

                    ProxyUserName = doc.DocumentElement["Proxy"]["UserName"].InnerText;
                    ProxyPassword = Helper.DecodePassword(doc.DocumentElement["Proxy"]["Password"].InnerText);

                    // Elements read with a null check may be missing, for example from files saved
                    // before they existed.
                    if (doc.DocumentElement["ShowSendDetails"] != null)
                        ShowSendDetails =
                            Convert.ToBoolean(doc.DocumentElement["ShowSendDetails"].InnerText);

                    if (doc.DocumentElement["Localization"] != null)
                        Localization = doc.DocumentElement["Localization"].InnerText;

                    if (doc.DocumentElement["ShowConnectionDetails"] != null)
                    {
                        ShowConnectionDetails =
                            Convert.ToBoolean(doc.DocumentElement["ShowConnectionDetails"].InnerText);
                    }

                    // The NewSMS, SendCSV and Redirecting parents themselves are not checked, so a
                    // file without them ends loading at this point.
                    if (doc.DocumentElement["NewSMS"]["Report"] != null)
                        NewSMSReport =
                            Convert.ToBoolean(doc.DocumentElement["NewSMS"]["Report"].InnerText);

                    if (doc.DocumentElement["NewSMS"]["Voice"] != null)
                        NewSMSVoice =
                            Convert.ToBoolean(doc.DocumentElement["NewSMS"]["Voice"].InnerText);

                    if (doc.DocumentElement["NewSMS"]["ANumber"] != null)
                        NewSMSANumber =
                            Convert.ToBoolean(doc.DocumentElement["NewSMS"]["ANumber"].InnerText);

                    if (doc.DocumentElement["SendCSV"]["Random"] != null)
                        SendCSVRandom =
                            Convert.ToBoolean(doc.DocumentElement["SendCSV"]["Random"].InnerText);

                    if (doc.DocumentElement["SendCSV"]["Report"] != null)
                        SendCSVReport =
                            Convert.ToBoolean(doc.DocumentElement["SendCSV"]["Report"].InnerText);

                    if (doc.DocumentElement["SendCSV"]["Voice"] != null)
                        SendCSVVoice =
                            Convert.ToBoolean(doc.DocumentElement["SendCSV"]["Voice"].InnerText);

                    if (doc.DocumentElement["SendCSV"]["ANumber"] != null)
                        SendCSVANumber =
                            Convert.ToBoolean(doc.DocumentElement["SendCSV"]["ANumber"].InnerText);

                    if (doc.DocumentElement["Redirecting"]["ToPC"] != null)
                        ToPC =
                            Convert.ToBoolean(doc.DocumentElement["Redirecting"]["ToPC"].InnerText);

                    // A null value saved by Save comes back as an empty string, not null, because
                    // InnerText of an empty element is "".
                    SmsAvability = doc.DocumentElement["Redirecting"]["SMSAvability"].InnerText;

                    // 0 means redirect by email and 1 by phone number, as the property documents.
                    if (doc.DocumentElement["Redirecting"]["RedirectingIncomingMessages"] != null)
                        RedirectingIncomingMessages =
                            Convert.ToInt32(doc.DocumentElement["Redirecting"]["RedirectingIncomingMessages"].InnerText);

                    RedirectingEmail = doc.DocumentElement["Redirecting"]["RedirectingEmail"].InnerText;
                    RedirectingNumber = doc.DocumentElement["Redirecting"]["RedirectingNumber"].InnerText;
                    ANumber = doc.DocumentElement["Redirecting"]["ANumber"].InnerText;
                }
                catch
                {
                    //File is corrupted, use default settings
                }
            }
        }
        /// <summary>
        /// Saves this instance.
        /// </summary>
        internal static void Save()
        {
            // Makes sure the folder holding the settings file exists before the file is created in
            // it.
            if (!Directory.Exists(Helper.ApplicationDataFolder)) Directory.CreateDirectory(Helper.ApplicationDataFolder);

            // The file is overwritten on every save. Its element names and nesting must stay in
            // step with the lookups in Reload.
            XmlTextWriter tw = new XmlTextWriter(Helper.SettingsFileName, Encoding.UTF8);
            tw.WriteStartDocument();

            //Save Settings
            tw.WriteStartElement("Settings");

            //Save connection
            tw.WriteStartElement("Connection");
            tw.WriteElementString("Address", _connectionAddress);
            tw.WriteElementString("UserName", _connectionUserName);
            //Encode password
            tw.WriteElementString("Password", Helper.EncodePassword(_connectionPassword));
            tw.WriteEndElement();

            //Save proxy
            tw.WriteStartElement("Proxy");
            // Attributes must be written before the first child element of Proxy, otherwise
            // XmlTextWriter throws.
            tw.WriteAttributeString("enabled", _proxyEnabled.ToString());
            tw.WriteAttributeString("authorized", _proxyAuthorized.ToString());
            tw.WriteElementString("Host", _proxyHost);
            tw.WriteElementString("Port", _proxyPort);
            tw.WriteElementString("UserName", _proxyUserName);
            //Encode password
            tw.WriteElementString("Password", Helper.EncodePassword(_proxyPassword));
            tw.WriteEndElement();

            //Save other settings
            tw.WriteElementString("ShowSendDetails", _showSendDetails.ToString());
            tw.WriteElementString("ShowConnectionDetails", _showConnectingDetails.ToString());
            // A null localization is written as an empty element and reloads as an empty string.
            tw.WriteElementString("Localization", _localization);

            //Save new SMS settings
            tw.WriteStartElement("NewSMS");
            tw.WriteElementString("Report", _newSMSReport.ToString());
            tw.WriteElementString("Voice", _newSMSVoice.ToString());
            tw.WriteElementString("ANumber", _newSMSANumber.ToString());
            tw.WriteEndElement();

            //Save send CSV settings
            tw.WriteStartElement("SendCSV");
            tw.WriteElementString("Random", _sendCSVRandom.ToString());
            tw.WriteElementString("Report", _sendCSVReport.ToString());
            tw.WriteElementString("Voice", _sendCSVVoice.ToString());
            tw.WriteElementString("ANumber", _sendCSVANumber.ToString());
            tw.WriteEndElement();

            //Save redirecting settings
            try
            {
                // Any error while writing this group is swallowed, and saving continues with
                // closing the root element.
                tw.WriteStartElement("Redirecting");
                tw.WriteElementString("ToPC", _toPC.ToString());
                tw.WriteElementString("SMSAvability", _smsAvability);
                tw.WriteElementString("RedirectingIncomingMessages", _redirectingIncomingMessages.ToString());
                tw.WriteElementString("RedirectingEmail", _redirectingEmail);
                tw.WriteElementString("RedirectingNumber", _redirectingNumber);
                tw.WriteElementString("ANumber", _aNumber);
                tw.WriteEndElement();
            }
            catch { }
            // Closes the root Settings element opened at the start.
            tw.WriteEndElement();

            // Closing flushes the writer and releases the file, so the document is complete on
            // disk only after this call.
            tw.Close();
        }
    }
}
