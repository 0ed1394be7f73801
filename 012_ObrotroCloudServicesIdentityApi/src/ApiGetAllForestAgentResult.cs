namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Represents all agents for a given Forest.
    /// </summary>
    public sealed class ApiGetAllForestAgentResult
    {
        /// <summary>
        /// Identifier for the customer that has a subscription to the domains in the forest
        /// </summary>
        
        public string CustomerId { get; set; }
        /// <summary>
        /// Identifier for the forest 
        /// </summary>
        
        public string ForestName { get; set; }
        /// <summary>
        /// Identifier for an unique instance of the service provider
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// The identifier for the agent assocaited with this customer, forest and provider
        /// </summary>
        
        public string AgentId { get; set; }


        /// <summary>
        /// Describes the network reachability of an Active Directory Identity Provider <see cref="AgentId" />.
        /// </summary>
        public ForestConnectivity Connectivity { get; set; }


        /// <summary>
        /// Sample data model for this object.
        /// </summary>
        internal static ApiGetAllForestAgentResult Sample
        {
            // CustomerId, ForestName and Provider together identify the forest this agent serves.
            // Connectivity tells how the agent reaches the directory.
            get
            {
                // The same AgentId appears in ApiGetForestAgentResult.Sample and
                // ApiGetForestResult.Sample.
                return new ApiGetAllForestAgentResult
                {
                    CustomerId = "acme",
                    AgentId = "2DEE10FC-D599-41B1-9BCA-89FC6CCF736D",
                    ForestName = "example.com",
                    Provider = "AD",
                    Connectivity = ForestConnectivity.Direct
                };
            }
        }
    }
}
