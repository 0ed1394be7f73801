// Missing pieces written from their callers (MockClient, 110 VirtualSiteDescriptorExtensions): the
// document-store client's base, interface, configuration and exception, the store and audit
// models, the file types of attachments, and the client 110 builds for a store URL.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Microsoft.Extensions.Logging;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public interface IClient : IClientBase
    {
    }

    public abstract class DocumentStoreClientBase : ClientBase
    {
        protected DocumentStoreClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {
        }

        protected DocumentStoreClientBase(ClientConfiguration configuration) : base(configuration)
        {
        }
    }

    public class Client : DocumentStoreClientBase, IClient
    {
        public Client(ClientConfiguration configuration) : base(configuration)
        {
        }
    }

    public sealed class DocumentStoreClientConfiguration : ClientConfiguration
    {
        public DocumentStoreClientConfiguration()
        {
            ClientName = "DocumentStore";
        }
    }

    public static class ClientExtensionMethods
    {
        /// <summary>A client for the store at the URL whose requests are signed for the profile.</summary>
        public static Client GetDocumentStoreClient(this System.Uri url, IAuthenticationProfile authProfile, bool useAnonymousAccess, ILogger logger = null)
            => new Client(url.GetClientConfiguration<DocumentStoreClientConfiguration>(authProfile, useAnonymousAccess, null, logger));
    }

    /// <summary>A failed call: the status code and reply text, as the service would give them.</summary>
    public class DocumentStoreClientException : System.Exception
    {
        public DocumentStoreClientException(string message, int statusCode, string response, System.Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + (response ?? "(null)"), innerException)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }

    public class Store
    {
        public string RootPath { get; set; }
    }

    public class AuditEntry
    {
        public string Key { get; set; }

        public string ETag { get; set; }

        public System.DateTimeOffset TimeStamp { get; set; }

        public string Provider { get; set; }

        public string ProcessingNode { get; set; }

        public object Data { get; set; }
    }

    public class FileParameter
    {
        public FileParameter(Stream data)
        {
            Data = data;
        }

        public Stream Data { get; }
    }

    /// <summary>A returned file; disposing it releases the stream, the client and the response.</summary>
    public class FileResponse : System.IDisposable
    {
        private readonly System.IDisposable _client;
        private readonly System.IDisposable _response;

        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, Stream stream, System.IDisposable client, System.IDisposable response)
        {
            StatusCode = statusCode;
            Stream = stream;
            _client = client;
            _response = response;
        }

        public int StatusCode { get; }

        public Stream Stream { get; }

        public void Dispose()
        {
            Stream?.Dispose();
            _response?.Dispose();
            _client?.Dispose();
        }
    }
}
