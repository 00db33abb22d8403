using System;
using System.Web;
using System.Windows.Forms;

namespace Calmera.Aweg.Client {
    /// <summary>
    /// Класс, содержащий в себе получателя и его id в данном классе.
    /// </summary>
    public class Recipient {
        /// <summary>
        /// Имя получателя
        /// </summary>
        private string _displayName;
        /// <summary>
        /// Номер телефона получателя
        /// </summary>
        private string _number;
        /// <summary>
        /// Список доставленных сообщений
        /// </summary>
        private DeliveryInfoCollection _deliveryInfo;
        /// <summary>
        /// Тип контака :)
        /// </summary>
        public ContactType Type { get; private set; }

        /// <summary>
        /// Set only by the distribution-list constructor. For the other kinds it stays null.
        /// </summary>
        public object Id { get; private set; }

        /// <summary>
        /// Конструктор рукописного получателя.
        /// </summary>
        /// <param name="number">Номер получателя.</param>
        public Recipient(string number) {
            // A typed number has no display name, so DisplayName is null, and ToString returns
            // only the number.
            _number = number;
            _deliveryInfo = new DeliveryInfoCollection();           
            Type = ContactType.HandWriting;
        }

        /// <summary>
        /// Конструктор получателя c именем.
        /// </summary>
        /// <param name="displayName">Имя получателя.</param>
        /// <param name="number">Номер получателя.</param>
        public Recipient(string displayName, string number) {
            _displayName = displayName;
            _number = number;
            _deliveryInfo = new DeliveryInfoCollection();
            Type = ContactType.Contact;
        }

        /// <summary>
        /// A distribution-list recipient has no number, and _deliveryInfo is never created, so
        /// DeliveryInfo returns null for this kind.
        /// </summary>
        public Recipient(string displayName, object id) {
            Type = ContactType.DistributionList;
            _displayName = displayName;
            Id = id;
        }

        /// <summary>
        /// Возвращает имя получателя.
        /// </summary>
        public string DisplayName { get { return _displayName; } }

        /// <summary>
        /// Возвращает номер получателя.
        /// </summary>
        public string Number { get { return _number; } }

        /// <summary>
        /// Возвращает строку с информацией о получателе.
        /// </summary>
        public string DisplayString { get { return ToString(); } }

        /// <summary>
        /// Возвращает список отправленных смс.
        /// </summary>
        /// <returns>Список отправленных смс.</returns>
        public DeliveryInfoCollection DeliveryInfo { get { return _deliveryInfo; } }

        /// <summary>
        /// Преобразует получателя в строку.
        /// </summary>
        /// <returns>Строку, содержащую информацию о получателе.</returns>
        public override string ToString() {
            if (Type == ContactType.HandWriting) {
                return Number;
            }
            if (Type == ContactType.DistributionList) {
                // The member count is fetched again on every ToString call, and DisplayString and
                // any list binding also trigger it, so the shown count always reflects the current
                // list.
                int memberCount = DistributionListManager.GetMemberCount(Id);
                return String.Format("{0} ({1})", DisplayName, memberCount);
            }
            // Shown as "Name (number)". A contact with a null name shows as " (number)".
            return String.Format("{0} ({1})", DisplayName, Number);
        }
    }
}
