/*
 * Plain data carriers for reporting failed operations. FailureAnalyticsModel holds one failure
 * record: the customer, resource provider, workspace, offering, user, administrator, state text,
 * numeric status, error message, transaction id and an optional timestamp.
 * GetFailureAnalyticsModels wraps a list of such records together with a NextToken string that
 * travels alongside them.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.FailureAnalyticsModels
{
    public sealed class FailureAnalyticsModel
    {
        public string Customer { get; set; }

        public string ResourceProvider { get; set; }

        public string WorkspaceId { get; set; }

        public string OfferingId { get; set; }

        public string UserId { get; set; }

        public string Administrator { get; set; }

        /// <summary>
        /// Held as text; the sample stores an enum member's name through ToString rather than its
        /// numeric value.
        /// </summary>
        public string State { get; set; }

        public int Status { get; set; }

        public string ErrorMessage { get; set; }

        public string TransactionId { get; set; }

        /// <summary>
        /// Nullable, so a record can carry no creation time at all.
        /// </summary>
        public DateTime? CreatedDate { get; set; }
    }

    public sealed class GetFailureAnalyticsModels
    {
        public IList<FailureAnalyticsModel> Items { get; set; }

        /// <summary>
        /// Travels alongside Items; the sample leaves it unset, so it is null there.
        /// </summary>
        public string NextToken { get; set; }

        /// <summary>
        /// Builds a new object on every read, and CreatedDate takes the local clock at that moment,
        /// so reads made at different times differ in CreatedDate.
        /// </summary>
        internal static GetFailureAnalyticsModels Sample =>
            new GetFailureAnalyticsModels()
            {
                Items = new List<FailureAnalyticsModel>()
                {
                    new FailureAnalyticsModel()
                    {
                        Customer = "acme1",
                        OfferingId = "a4576f",
                        State = EntityState.Creating.ToString(),
                        Administrator = "admin@nortatec.example",
                        ResourceProvider = "RalveVan",
                        UserId = "Acme/AD/xd.local/xd.local/S-1-5-21-3971707372-629522179-2127472871-1115",
                        Status = 403,
                        ErrorMessage = "Resource provider returned a 401 error. User3 is not authorized to be subscribed to this workspace.",
                        TransactionId = "878ab09c-41bb-404f-8a79-547f6840c07d",
                        CreatedDate = DateTime.Now
                    }
                }
            };
    }
}
