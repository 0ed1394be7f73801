/*
 * Reads the feature table as a raw stream and imports a replacement as a multipart upload, both
 * against the FeatureTable path. Both calls use CallRawAsync and handle the HttpResponseMessage
 * here instead of getting a typed reply. The read hands the message on inside a FileResponse,
 * which the caller must dispose. The import parses the reply body as a JSON bool.
 */
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>
    /// The feature table client the factories hand out: the table is a file read from and imported to
    /// FeatureTable under the API base.
    /// </summary>
    public class FeatureTableClient : ConfigurationClientBase, IFeatureTableClient
    {
        public FeatureTableClient(ConfigurationClientConfiguration configuration, IHttpClientFactory factory) : base(configuration, factory)
        {
        }

        public FeatureTableClient(ConfigurationClientConfiguration configuration) : base(configuration)
        {
        }

        public virtual FileResponse GetFeatureTable(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null)
            => GetFeatureTableAsync(x_XD_VirtualSiteIdHeader, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>The table as the service sends it; disposing the answer releases the reply.</summary>
        public virtual async Task<FileResponse> GetFeatureTableAsync(string x_XD_VirtualSiteIdHeader, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
        {
            // The response is deliberately not disposed here, because ownership passes to the
            // returned FileResponse.
            var response = await CallRawAsync(HttpMethod.Get, "FeatureTable", null, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken).ConfigureAwait(false);
            // Merges message headers and content headers into one dictionary keyed by name. A name
            // present in both collections would make ToDictionary throw.
            var headers = response.Headers.Concat(response.Content.Headers).ToDictionary(h => h.Key, h => h.Value);
            // The HttpStatusCode is cast to its number, so OK gives 200. Both the stream and the
            // response go to FileResponse, so its Dispose releases both.
            return new FileResponse((int)response.StatusCode, headers, await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false), response);
        }

        public virtual bool ImportFeatureTable(string x_XD_VirtualSiteIdHeader, FileParameter file, System.Guid? loggingId = null, string obrotro_TransactionId = null)
            => ImportFeatureTableAsync(x_XD_VirtualSiteIdHeader, file, loggingId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>Sends the file as the multipart part "file".</summary>
        public virtual async Task<bool> ImportFeatureTableAsync(string x_XD_VirtualSiteIdHeader, FileParameter file, System.Guid? loggingId = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
        {
            // A null file throws ArgumentNullException before any request is made. The part reads
            // file.Data when it is sent, so that stream must still be readable at that point.
            var part = new StreamContent((file ?? throw new System.ArgumentNullException(nameof(file))).Data);
            // Without a content type the part carries no Content-Type header. A malformed value
            // makes Parse throw a FormatException.
            if (!string.IsNullOrEmpty(file.ContentType))
            {
                part.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(file.ContentType);
            }
            // The part is named "file", and a null FileName falls back to "file". Disposing the
            // multipart content also disposes the part and, through it, file.Data.
            using var content = new MultipartFormDataContent { { part, "file", file.FileName ?? "file" } };
            // loggingId goes as the query pair loggingId. The response is disposed when the method
            // leaves, after its body has been read below.
            using var response = await CallRawAsync(HttpMethod.Post, "FeatureTable", content, x_XD_VirtualSiteIdHeader, obrotro_TransactionId, cancellationToken, ("loggingId", loggingId)).ConfigureAwait(false);
            // Json.NET reads the body as a bool, so a body of true yields true. A body that is not
            // a JSON bool makes DeserializeObject throw.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false));
        }
    }
}
