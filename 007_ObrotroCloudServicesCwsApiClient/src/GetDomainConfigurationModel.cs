/*
 * Describes one domain configuration: the domain, forest and NetBIOS names, a security id and
 * mode, flags for subscription, default, online and read-only state, connector ids and a primary
 * resource location. The internal Sample property builds a filled example that
 * GetDomainConfigurationsResultModel.Sample wraps in a list.
 */
using System.Diagnostics.CodeAnalysis;
using Obrotro.CloudServices.Cws.ApiClient;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetDomainConfigurationModel
    {
        public string Id { get; set; }

        public string DomainName { get; set; }

        public string ForestName { get; set; }

        public string SecurityId { get; set; }

        public string NetBiosName { get; set; }

        public string DomainMode { get; set; }

        public bool IsSubscriptionDomain { get; set; }

        public bool IsDefaultDomain { get; set; }

        public bool IsOnline { get; set; }

        public string CompatibleIdentity { get; set; }

        public string[] ConnectorIds { get; set; }

        public string PrimaryResourceLocationId { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Builds a new instance on each access with the forest and domain names set and all four
        /// flags true. Id, SecurityId and the remaining properties stay null.
        /// </summary>
        internal static GetDomainConfigurationModel Sample
        {
            get
            {
                return new GetDomainConfigurationModel
                {
                    ForestName = "contoso.com",
                    DomainName = "CONTOSO",
                    IsDefaultDomain = true,
                    IsSubscriptionDomain = true,
                    IsOnline = true,
                    IsReadOnly = true
                };
            }
        }
    }
}
