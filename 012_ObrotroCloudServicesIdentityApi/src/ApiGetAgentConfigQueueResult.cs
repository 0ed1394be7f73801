namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Agent Configuration API service (ver 2.0)
    /// </summary>
    public class ApiGetAgentConfigQueueResult
    {
        /// <summary>
        /// Agent Configuration Queue Name
        /// </summary>
        public string QueueName { get; set; }
        /// <summary>
        /// Agent Configuration Queue Connection string
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Sample Data Model
        /// </summary>
        internal static ApiGetAgentConfigQueueResult Sample =>
            new ApiGetAgentConfigQueueResult
            {
                QueueName = "AgentConfigurationQueue",
                ConnectionString = "Endpoint=sb://identitymonitor-sample.servicebus.example/;" +
                    "SharedSecretIssuer=me;SharedSecretValue=<shared-secret>"
            };
    }
}
