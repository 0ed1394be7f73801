namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Describes the network reachability of an Active Directory Identity Provider
    /// </summary>
    public sealed class ApiGetForestAgentResult
    {
        /// <summary>
        /// Identifier for an agent through which the service provider connected to the identity provider
        /// </summary>
        public string AgentId { get; set; }


        /// <summary>
        /// Describes the network reachability of an Active Directory Identity Provider <see cref="AgentId" />.
        /// </summary>
        public ForestConnectivity Connectivity { get; set; }


        /// <summary>
        /// Sample data model
        /// </summary>
        internal static ApiGetForestAgentResult Sample
        {
            // Only the agent id and its connectivity are given. The forest and provider come from
            // the enclosing ApiGetForestResult.
            get
            {
                return new ApiGetForestAgentResult
                {
                    AgentId = "2DEE10FC-D599-41B1-9BCA-89FC6CCF736D",
                    Connectivity = ForestConnectivity.Direct
                };
            }
        }
    }
}
