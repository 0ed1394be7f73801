/*
 * Collection response for subscription domains: it exposes ApiSubscriptionDomainModel items and
 * builds an internal sample containing one entry.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// Result for get subscription domains.
    /// </summary>
    public class ApiGetSubscriptionDomainsResult
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        public IEnumerable<ApiSubscriptionDomainModel> Items
        {
            get;
            set;
        }

        internal static ApiGetSubscriptionDomainsResult Sample
        {
            get
            {
                // The nested sample sets CreatedDate and UpdatedDate from DateTime.Now, so two
                // reads of this sample give different timestamps.
                ApiGetSubscriptionDomainsResult result =
                    new ApiGetSubscriptionDomainsResult
                    {
                        Items = new ApiSubscriptionDomainModel[] { ApiSubscriptionDomainModel.Sample }
                    };

                return result;
            }
        }
    }
}
