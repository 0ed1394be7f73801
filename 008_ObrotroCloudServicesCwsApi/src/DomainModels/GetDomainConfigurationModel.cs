/*
 * Describes one directory domain as reported for a customer: names, connector ids, security and
 * NetBIOS identifiers, mode, four status flags and a primary resource location. The strings and
 * the connector array carry Sanitize and validation attributes, while the flags and
 * PrimaryResourceLocationId carry none.
 */
namespace Obrotro.CloudServices.Cws.Api.DomainModels
{
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    public sealed class GetDomainConfigurationModel
    {
        [Sanitize]
        [Identifier] 
        public string Id { get; set; }

        [Sanitize]
        [Identifier]
        public string DomainName { get; set; }

        [Sanitize]
        [Identifier]
        public string ForestName { get; set; }

        [Sanitize]
        [Collection]
        public string[] ConnectorIds { get; set; }

        [Sanitize]
        [Identifier]
        public string SecurityId { get; set; }

        [Sanitize]
        [Identifier]
        public string NetBiosName { get; set; }

        [Sanitize]
        [Identifier]
        public string DomainMode { get; set; }

        /// <summary>
        /// The four flags are false when no value is supplied.
        /// </summary>
        public bool IsSubscriptionDomain { get; set; }

        public bool IsDefaultDomain { get; set; }

        public bool IsOnline { get; set; }

        public bool IsReadOnly { get; set; }

        [Sanitize]
        [Identifier]
        public string CompatibleIdentity { get; set; }

        public string PrimaryResourceLocationId { get; set; }

        internal static GetDomainConfigurationModel Sample
        {
            get
            {
                // The sample sets only the names, one connector id, the location and all four
                // flags to true. Id, SecurityId, NetBiosName, DomainMode and CompatibleIdentity
                // stay null.
                GetDomainConfigurationModel s = new GetDomainConfigurationModel();
                s.ForestName = "contoso.com";
                s.DomainName = "CONTOSO";
                s.ConnectorIds = new[] { "2DEE10FC-D599-41B1-9BCA-89FC6CCF736D" };
                s.PrimaryResourceLocationId = "da32db17-555c-4925-a1ca-5b86825bd8bd";
                s.IsDefaultDomain = true;
                s.IsSubscriptionDomain = true;
                s.IsOnline = true;
                s.IsReadOnly = true;
                return s;
            }
        }
    }
}
