/*
 * One failure analytics record tying a customer, resource provider, workspace, offering and user
 * to a state, an integer status, an error message, a transaction id and an optional creation time.
 */
using System;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class FailureAnalyticsModel
    {
        public string Customer { get; set; }

        public string ResourceProvider { get; set; }

        public string WorkspaceId { get; set; }

        public string OfferingId { get; set; }

        public string UserId { get; set; }

        public string Administrator { get; set; }

        public string State { get; set; }

        public int Status { get; set; }

        public string ErrorMessage { get; set; }

        public string TransactionId { get; set; }

        public DateTime? CreatedDate { get; set; }
    }
}
