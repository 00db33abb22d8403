using System;
using System.Web;
using System.Windows.Forms;
using System.Collections;
using System.Net.Sockets;
using log4net;
using log4net.Appender;
using log4net.Config;

namespace Calmera.Aweg.Client {
    public partial class MainForm : Form {
        #region Вызов событий
        /// <summary>
        /// Делегат добавления контакта.
        /// </summary>
        /// <returns>Добавленный контакт.</returns>
        public delegate Contact AddContactHandler();
        /// <summary>
        /// Делегат обновления контаков.
        /// </summary>
        private delegate void ContactsRefreshHandler();
        /// <summary>
        /// Делегат изменения состояния соединения с сервером.
        /// </summary>
        /// <param name="state">Состояние</param>
        public delegate void BackendStateChangedHandler(BackendState state);
        /// <summary>
        /// Делегат изменения отправления
        /// </summary>
        private delegate void OutboxMessagesChangedHandler();
        /// <summary>
        /// Делегат ответов сервера.Для обработки пакета с сервера.
        /// </summary>
        /// <param name="data">Данные</param>
        public delegate void ParseBackendDataHandler(string data);
        /// <summary>
        /// Делегат списка получателей.
        /// </summary>
        private delegate void RecipientListChangedHandler();
        /// <summary>
        /// Делегат настроек отчета.
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="value">Данные</param>
        private delegate void ReportConfigHandler(string key, object value);
        /// <summary>
        ///  Делегат окончания потока отправки CSV.
        /// </summary>
        /// <param name="csv">Исходящее сообщение CSV</param>
        private delegate void SendCSVFinishedHandler(OutboxCSVMessage csv);
        /// <summary>
        ///  Делегат окончания потока отправки SMS.
        /// </summary>
        /// <param name="sms">Массив исходящих сообщений SMS</param>
        private delegate void SendSMSFinishedHandler(OutboxSMSMessage[] sms);
        #endregion 
        #region Static
        /// <summary>
        /// Static state shared by every MainForm instance and any thread that reaches it, with no
        /// locking in the shown code, so any synchronization has to be done by the callers.
        /// </summary>
        public static ArrayList aktivniProcesy = new ArrayList();
        public static Boolean mazatSMSpoOdeslani = true;
        public static Boolean chyba_odesilani = false;
        public static CSVError er = new CSVError();
        public static string jmenoFilu = "";
        /// <summary>
        /// Starts at 2 rather than 0, so code reading it before any send has already run sees a
        /// nonzero count.
        /// </summary>
        public static Int32 zbyvaPoslatSMS = 2;
        public static Boolean bylPripojen = false;
        /// <summary>
        /// Starts true, so only a failure that explicitly clears it shows as a loading problem.
        /// </summary>
        public static Boolean successfulLoading = true; 
        /// <summary>
        /// Starts empty and not null, so callers can add or enumerate without checking for null
        /// first.
        /// </summary>
        public static ArrayList newSmsRecived = new ArrayList();
        public static string ShowstatusText = "";
        #endregion 
    }
}
