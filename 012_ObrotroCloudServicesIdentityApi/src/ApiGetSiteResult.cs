/*
 * Response models for directory sites, serialized with Newtonsoft.Json. ApiGetSiteResult adds site
 * data on top of AdBaseCoreObject, which holds Guid, DistinguishedName and Name. It refers to
 * subnets, domains and site links by nesting their own result types. Its names of adjacent sites,
 * bridgeheads and servers are plain string arrays. A static Sample getter builds a full example
 * object graph for callers.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// View model for get.
    /// </summary>
    public sealed class ApiGetSiteResult : AdBaseCoreObject
    {
        /// <summary>
        /// The location.
        /// </summary>
        public string Location
        {
            get;
            set;
        }

        /// <summary>
        /// The adjacent sites.
        /// </summary>
        public string[] AdjacentSites
        {
            // Like the other array properties, this has no initializer, so it stays null until it
            // is assigned.
            get;
            set;
        }

        /// <summary>
        /// The bridgehead servers.
        /// </summary>
        public string[] BridgeheadServers
        {
            get;
            set;
        }

        /// <summary>
        /// The subnets.
        /// </summary>
        public ApiGetSiteSubnet[] Subnets
        {
            get;
            set;
        }

        /// <summary>
        /// The domains.
        /// </summary>
        public ApiGetDomainsResult[] Domains
        {
            get;
            set;
        }

        /// <summary>
        /// The site links.
        /// </summary>
        public ApiGetSiteLink[] SiteLinks
        {
            get;
            set;
        }

        /// <summary>
        /// The servers in a site.
        /// </summary>
        public string[] Servers
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the object.
        /// </summary>
        public static ApiGetSiteResult Sample
        {
            // Each read builds a new object graph, so a caller can change one sample without
            // affecting later reads.
            get
            {
                // Location is left unset here, so the sample site carries null for it. The site,
                // both subnets and the site link all reuse one Guid value.
                ApiGetSiteResult result =
                new ApiGetSiteResult
                {
                    Guid = new Guid("195b694a-fbe7-4c43-8149-87f6847265a2"),
                    DistinguishedName = "CN=SiteA,CN=Sites,CN=Configuration,DC=example,DC=com",
                    Name = "SiteA",
                    AdjacentSites = new string[]
                    {
                        "SiteB"
                    },
                    BridgeheadServers = new string[]
                    {
                        "Server1"
                    },
                    Subnets = new ApiGetSiteSubnet[] 
                    {
                        new ApiGetSiteSubnet
                        {
                            // The subnet Name is in CIDR form, and the DistinguishedName repeats
                            // that same text as its CN under the Subnets container. Both sample
                            // subnets share Location1.
                            Name = "10.10.10.0/24",
                            DistinguishedName = "CN=10.10.10.0/24,CN=Subnets,CN=Sites,CN=Configuration,DC=example,DC=com",
                            Guid = new Guid("195b694a-fbe7-4c43-8149-87f6847265a2"),
                            Location = "Location1",
                        },
                        new ApiGetSiteSubnet
                        {
                            Name = "192.168.48.0/24",
                            DistinguishedName = "CN=192.168.48.0/24,CN=Subnets,CN=Sites,CN=Configuration,DC=example,DC=com",
                            Guid = new Guid("195b694a-fbe7-4c43-8149-87f6847265a2"),
                            Location = "Location1",
                        }
                    },
                    Domains = new ApiGetDomainsResult[] 
                    {
                        ApiGetDomainsResult.Sample
                    },
                    SiteLinks = new ApiGetSiteLink[]
                    {
                        new ApiGetSiteLink
                        {
                            // The link name joins the two site names. Sites lists both ends, SiteA
                            // (this site) and SiteB, which matches the single entry in
                            // AdjacentSites.
                            Name = "SiteA-SiteB",
                            Cost = 100,
                            DataCompressionEnabled = false,
                            Guid = new Guid("195b694a-fbe7-4c43-8149-87f6847265a2"),
                            DistinguishedName = "CN=SiteA-SiteB,CN=IP,CN=Inter-Site Transports,CN=Sites,CN=Configuration,DC=example,DC=com",
                            Sites = new string[]
                            {
                                "SiteA",
                                "SiteB"
                            }
                        },
                    },
                    Servers = new string[]
                    {
                        "Server1"
                    }
                };

                return result;
            }
        }
    }
}
