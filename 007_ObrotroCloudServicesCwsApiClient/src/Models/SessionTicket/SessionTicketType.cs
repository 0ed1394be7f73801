namespace Obrotro.CloudServices.Cws.ApiClient.Models.SessionTicket
{
    /// <summary>
    /// Kinds of session ticket. Undefined is set to int.MaxValue and not to 0, so
    /// default(SessionTicketType) is LongLived, not Undefined; an unset field therefore reads as
    /// LongLived. Keep the existing numbers stable, because any value persisted or sent as an
    /// integer depends on them.
    /// </summary>
    public enum SessionTicketType
    {
        /// <summary>
        /// Undefined representation of ticket type
        /// </summary>
        Undefined = int.MaxValue,

        /// <summary>
        /// Long lived representation of ticket type
        /// </summary>
        LongLived = 0,

        /// <summary>
        /// Single use representation of ticket type
        /// </summary>
        SingleUse = 1
    }
}
