/*
 * Bundles a file that a call returned with its status code, and with the client and response
 * objects that have to live as long as its stream.
 */
using System.Collections.Generic;
using System.IO;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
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
            // Releases the stream first, then the response, then the client. Any of them may be
            // null, and a null one is skipped.
            Stream?.Dispose();
            _response?.Dispose();
            _client?.Dispose();
        }
    }
}
