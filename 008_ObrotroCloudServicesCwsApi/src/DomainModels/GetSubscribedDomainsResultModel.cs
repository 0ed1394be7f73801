/*
 * Describes the domains a customer is subscribed to, each with identity, forest, provider, scope
 * and security identifiers plus created and updated times, and the result model wraps them as an
 * Items sequence. The identifier strings carry Sanitize and Identifier attributes, while the
 * dates, PrimaryResourceLocationId and IsReadOnly carry none.
 */
namespace Obrotro.CloudServices.Cws.Api.DomainModels
{
    using System;
    using System.Collections.Generic;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    public sealed class GetSubscribedDomainsDomain
    {
        [Sanitize]
        [Identifier]
        public string CompatibleIdentity { get; set; }

        /// <summary>
        /// CreatedDate and UpdatedDate are nullable, so absent times stay null rather than
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        [Sanitize]
        [Identifier]
        public string DomainMode { get; set; }

        [Sanitize]
        [Identifier]
        public string DomainName { get; set; }

        [Sanitize]
        [Identifier]
        public string FederatedCustomerId { get; set; }

        [Sanitize]
        [Identifier]
        public string ForestName { get; set; }

        [Sanitize]
        [Identifier]
        public string Id { get; set; }

        [Sanitize]
        [Identifier]
        public string NetBiosName { get; set; }

        [Sanitize]
        [Identifier]
        public string Provider { get; set; }

        [Sanitize]
        [Identifier]
        public string Scope { get; set; }

        [Sanitize]
        [Identifier]
        public string SecurityId { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public string PrimaryResourceLocationId { get; set; }

        public bool IsReadOnly { get; set; }

        internal static GetSubscribedDomainsDomain Sample
        {
            get
            {
                // The sample stamps both dates with DateTime.Now, which is local time read on
                // every access, so two reads give different values. The identifiers other than the
                // names and provider stay null.
                return new GetSubscribedDomainsDomain()
                {
                    DomainName = "example",
                    ForestName = "example.com",
                    Provider = "AD",
                    PrimaryResourceLocationId = "da32db17-555c-4925-a1ca-5b86825bd8bd",
                    IsReadOnly = false,
                    CreatedDate = DateTime.Now,
                    UpdatedDate = DateTime.Now,
                };
            }
        }
    }

    public sealed class GetSubscribedDomainsResultModel
    {
        /// <summary>
        /// Items has no default, so a new result holds null until it is assigned.
        /// </summary>
        [Sanitize]
        public IEnumerable<GetSubscribedDomainsDomain> Items
        {
            get;
            set;
        }

        internal static GetSubscribedDomainsResultModel Sample
        {
            get
            {
                GetSubscribedDomainsResultModel s = new GetSubscribedDomainsResultModel();
                s.Items = new[] { GetSubscribedDomainsDomain.Sample };
                return s;
            }
        }
    }
}
