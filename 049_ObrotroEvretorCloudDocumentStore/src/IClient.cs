/*
 * Defines the document store client's contract as the shared REST client contract alone.
 */
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public interface IClient : IClientBase
    {
    }
}
