/*
 * Holds shared data shapes for the REST calls. Most reply and request types here are empty
 * subclasses of OpenModel, so Json.NET puts every JSON member they receive into the Properties
 * dictionary and writes those members back out when serializing. FileParameter carries an upload's
 * stream, name and content type into a multipart request. FileResponse hands a downloaded stream
 * to the caller together with the response that must be disposed with it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>
    /// A model kept as an open JSON object: whatever the service sends is kept in Properties and sent
    /// back as is.
    /// </summary>
    public abstract class OpenModel
    {
        /// <summary>
        /// JsonExtensionData makes Json.NET collect members that have no matching property and emit
        /// them again when writing. The dictionary starts empty, so it is not null unless a caller
        /// sets it so.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Properties { get; set; } = new Dictionary<string, JToken>();
    }

    /// <summary>
    /// These types declare nothing of their own, so each is a named bag of JSON members. For
    /// example, {"a":1} read as Feature gives Properties["a"] equal to 1.
    /// </summary>
    public class ServiceStatusInfo : OpenModel { }
    public class DataStoreConfiguration : OpenModel { }
    public class TestDBConnection : OpenModel { }
    public class UpgradeSchemaResponse : OpenModel { }
    public class Version : OpenModel { }
    public class Service : OpenModel { }
    public class ServiceInstance : OpenModel { }
    public class Feature : OpenModel { }
    public class Features : OpenModel { }
    public class EnvTestContext : OpenModel { }
    public class EnvTestComponentResult : OpenModel { }
    public class EnvTestDefinition : OpenModel { }
    public class EnvTestObjectRelatedTestDefinition : OpenModel { }
    public class EnvTestPlatformObjectId : OpenModel { }

    /// <summary>A file sent as a multipart part.</summary>
    public class FileParameter
    {
        public FileParameter(System.IO.Stream data, string fileName = null, string contentType = null)
        {
            Data = data;
            FileName = fileName;
            ContentType = contentType;
        }

        public System.IO.Stream Data { get; }
        public string FileName { get; }
        public string ContentType { get; }
    }

    /// <summary>A file returned by the service; disposing it releases the response.</summary>
    public class FileResponse : System.IDisposable
    {
        /// <summary>
        /// This field is kept only so Dispose can release the response, which is typed here just as
        /// IDisposable.
        /// </summary>
        private readonly System.IDisposable _response;

        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, System.IO.Stream stream, System.IDisposable response)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
            _response = response;
        }

        public int StatusCode { get; }
        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
        public System.IO.Stream Stream { get; }

        public void Dispose()
        {
            // Disposes the stream first, then the response. The null-conditional calls let either
            // one be absent.
            Stream?.Dispose();
            _response?.Dispose();
        }
    }
}
