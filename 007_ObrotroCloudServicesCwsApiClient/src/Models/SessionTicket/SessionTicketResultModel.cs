/*
 * Describes a ticket by id, type, name and tag, with a refreshable flag and creation and
 * expiration times. The Value sent in SessionTicketCreateModel has no counterpart here.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient.Models.SessionTicket
{
    public sealed class SessionTicketResultModel
    {
        public string TicketId { get; set; }

        public SessionTicketType Type { get; set; }

        public string Name { get; set; }

        public string Tag { get; set; }

        public bool IsRefreshable { get; set; }

        public DateTime CreationTime { get; set; }

        public DateTime ExpirationTime { get; set; }
    }
}
