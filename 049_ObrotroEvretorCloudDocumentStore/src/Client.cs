/*
 * Gives the document store client a concrete type that is built from a configuration through the
 * shared base.
 */
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public class Client : DocumentStoreClientBase, IClient
    {
        public Client(ClientConfiguration configuration) : base(configuration)
        {
        }
    }
}
