/*
 * Request for a session ticket: type, name, value, tag, a refreshable flag and a LifetimeSeconds
 * integer.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient.Models.SessionTicket
{
    public sealed class SessionTicketCreateModel
    {

        public SessionTicketType Type { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public bool IsRefreshable { get; set; }

        public int LifetimeSeconds { get; set; }

        public string Tag { get; set; }
    }
}
