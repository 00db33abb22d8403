/*
 * Declares the value sets for contacts, phone number kinds, tab styling, acknowledgements,
 * detail-view outcomes, backend connection status and delivery status. It also defines an
 * interface that exposes an outbox message as display-ready values. Each enum numbers its members
 * from zero in declaration order.
 */
using System;

namespace Calmera.Aweg.Client
{
    public enum ContactType
    {
        Contact,
        DistributionList,
        HandWriting
    }
    public enum ContactNumberType
    {
        AssistantTelephoneNumber,
        BusinessTelephoneNumber,
        Business2TelephoneNumber,
        BusinessFaxNumber,
        CallbackTelephoneNumber,
        CarTelephoneNumber,
        CompanyMainTelephoneNumber,
        HomeTelephoneNumber,
        Home2TelephoneNumber,
        HomeFaxNumber,
        ISDNNumber,
        MobileTelephoneNumber,
        OtherTelephoneNumber,
        OtherFaxNumber,
        PagerNumber,
        PrimaryTelephoneNumber,
        RadioTelephoneNumber,
        TelexNumber,
        TTYTDDTelephoneNumber
    }
    public enum NewTabControlStyle
    {
        Default,
        Custom
    }
    public enum AckType
    {
        Message,
        Report
    }
    public enum DetailResult
    {
        None,
        Reply,
        Resend,
        Delete
    }

    /// <summary>
    /// Error is the zero value, so an uninitialized BackendState reads as Error rather than
    /// Offline.
    /// </summary>
    public enum BackendState
    {
        Error,
        Online,
        Offline,
        Connecting,
        Disconnecting
    }

    /// <summary>
    /// NotDelivered is the zero value and therefore the default for an unset field.
    /// </summary>
    public enum DeliveryState
    {
        NotDelivered,
        Delivered,
        Disabled,
        SentOut,
        Error
    }

    /// <summary>
    /// Only ID has a setter, so it can be assigned after creation while the other members stay
    /// read-only; dates come as text and counts as Int32.
    /// </summary>
    internal interface IOutboxMessage
    {
        UInt64 ID { get; set; }
        String RecipientText { get; }
        String Text { get; }
        String SendedDateText { get; }
        Int32 SendedCount { get; }
        String DeliveredDateText { get; }
        Int32 DeliveredCount { get; }
        String Type { get; }
        bool IsDeliveryDisabled { get; }
    }
}
