using System.Collections.Generic;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Represents all agents for a given Forest and service provider.
    /// </summary>
    public class ApiGetForestResult
    {
        /// <summary>
        /// Identifiers for agents associated with the forest <see cref="ForestName" />,
        /// the provider <see cref="Provider" /> and resource location <see cref="ResourceLocationId" />
        /// </summary>
        public string[] AgentIds { get; set; }

        /// <summary>
        /// The resource location for agents returned in the <see cref="Agents" /> collection.
        /// </summary>
        /// <remarks>
        /// A forest connected to a customer through a service provider can route to agents in multiple resource locations.
        /// This property is null if <c>null</c> was passed in as a parameter to the API.
        /// </remarks>
        public string ResourceLocationId { get; set; }

        /// <summary>
        /// Identifier for the forest 
        /// </summary>
        public string ForestName { get; set; }

        /// <summary>
        /// Identifier for an unique instance of the service provider
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// Collection of agents associated with this forest and service provider,
        /// matching the connectivity filter.
        /// </summary>
        public ApiGetForestAgentResult[] Agents { get; set; }

        /// <summary>
        /// Property Bag
        /// </summary>
        public Dictionary<string, object> PropertiesEx { get; set; }

        /// <summary>
        /// Has AD agent.
        /// </summary>
        public bool ContainsADAgent { get; set; }

        /// <summary>
        /// Has AD provider.
        /// </summary>
        public bool ContainsADProvider { get; set; }

        /// <summary>
        /// Sample data model
        /// </summary>
        internal static ApiGetForestResult Sample
        {
            // ResourceLocationId stays null, matching the case where no resource location was
            // passed to the API. ContainsADAgent and ContainsADProvider are left false.
            get
            {
                // AgentIds and Agents list the same agent. PropertiesEx is an open property bag
                // keyed by name.
                var result = new ApiGetForestResult
                {
                    AgentIds = new[] { "2DEE10FC-D599-41B1-9BCA-89FC6CCF736D", },
                    ForestName = "example.com",
                    Provider = "AD",
                    Agents = new[] { ApiGetForestAgentResult.Sample },
                    PropertiesEx = new Dictionary<string, object>() { { "ExternalProviderId", "9105f4a7-5cdd-4d12-af14-3ae08f5ce999" } }
                };
                return result;
            }
        }
    }
}
