/*
 * Configures a REST client whose ClientName is set to "DocumentStore" on construction.
 */
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public sealed class DocumentStoreClientConfiguration : ClientConfiguration
    {
        public DocumentStoreClientConfiguration()
        {
            ClientName = "DocumentStore";
        }
    }
}
