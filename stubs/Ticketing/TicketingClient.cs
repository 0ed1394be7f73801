// Stand-in for the cloud ticketing service's REST client, written from its caller (095 CwsHelper
// StorePasswordAsync/RemovePasswordAsync). A ticket holds data items (a password encrypted under a
// key only the caller keeps) under an id; the client POSTs it to {base}/tickets and DELETEs
// {base}/tickets/{id}. Base URLs are settings (the cloud stand-in on 127.0.0.1 here).
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.Ticketing.ApiClient.Models;

namespace Obrotro.CloudServices.Ticketing.ApiClient
{
    public class TicketingClient : ServiceClient
    {
        public TicketingClient(string serviceUri, ServiceKeyParameters parameters)
            : base(serviceUri, parameters)
        {
        }

        /// <summary>Stores the ticket; returns the ticket the service stored, null when it answered with no body.</summary>
        public async Task<AddTicketModel> AddTicketAsync(AddTicketModel ticket, CancellationToken cancellationToken)
        {
            ThrowIfNull(ticket, nameof(ticket));
            using (var response = await RawPostJsonAsync(cancellationToken, "tickets", ticket).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await ReadContentAsync<AddTicketModel>(response, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>Removes the ticket; a ticket that is not there is an error only when throwIfNotFound is set.</summary>
        public async Task RemoveTicketAsync(string id, bool throwIfNotFound, CancellationToken cancellationToken = default)
        {
            ThrowIfNullOrEmpty(id, nameof(id));
            using (var response = await RawDeleteAsync(cancellationToken, "tickets/" + Uri.EscapeDataString(id)).ConfigureAwait(false))
            {
                if (response.StatusCode != HttpStatusCode.NotFound || throwIfNotFound)
                {
                    response.EnsureSuccessStatusCode();
                }
            }
        }
    }
}

namespace Obrotro.CloudServices.Ticketing.ApiClient.Models
{
    public enum TicketType
    {
        Regular,
        /// <summary>The service deletes the ticket once it has been read.</summary>
        SingleUse
    }

    public class TicketDataItemModel
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class AddTicketModel
    {
        public string Id { get; set; }
        public TicketType Type { get; set; }
        /// <summary>Lifetime in seconds; 0 leaves it to the service.</summary>
        public int Lifetime { get; set; }
        public IList<TicketDataItemModel> DataItems { get; set; }
    }
}
