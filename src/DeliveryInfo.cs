using System;

namespace Calmera.Aweg.Client {
    /// <summary>
    /// Класс, хранящий сведения о доставке SMS.
    /// </summary>
    public class DeliveryInfo {
        /// <summary>
        /// Id SMS
        /// </summary>
        private string _id;
        /// <summary>
        /// Состояние доставки
        /// </summary>
        private DeliveryState _state;
        /// <summary>
        /// Дата доставки
        /// </summary>
        private DateTime _date;

        /// <summary>
        /// Конструктор сведений о доставке SMS.
        /// </summary>
        /// <param name="id">Id SMS.</param>
        public DeliveryInfo(string id) {
            // A new message starts as NotDelivered until a state update replaces it.
            _id = id;
            // _date is never set by either constructor, so Date stays DateTime.MinValue until a
            // caller assigns it.
            _state = DeliveryState.NotDelivered;
        }
        /// <summary>
        /// Конструктор сведений о доставке SMS.
        /// </summary>
        /// <param name="id">Id SMS.</param>
        /// <param name="state">Состояние доставки.</param>
        public DeliveryInfo(string id, DeliveryState state) {
            // This constructor takes the state as given, so it can record a message that has
            // already been delivered.
            _id = id;
            _state = state;
        }

        /// <summary>
        /// Возвращает id сообщения.
        /// </summary>
        public string ID { get { return _id; } }

        /// <summary>
        /// Состояние доставки текущего сообщения.
        /// </summary>
        public DeliveryState State { get { return _state; } set { _state = value; } }

        /// <summary>
        /// Время отправки сообщения.
        /// </summary>
        public DateTime Date { get { return _date; } set { _date = value; } }
    }
}
