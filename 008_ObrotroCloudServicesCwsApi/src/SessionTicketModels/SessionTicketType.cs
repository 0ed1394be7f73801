namespace Obrotro.CloudServices.Cws.Api.SessionTicketModels
{
    /// <summary>
    /// SessionTicketType type
    /// </summary>
    public enum SessionTicketType
    {
        /// <summary>
        /// Long-lived tickets.
        /// </summary>
        LongLived = 0,

        /// <summary>
        /// Single use tickets.
        /// </summary>
        SingleUse = 1,
    }
}
