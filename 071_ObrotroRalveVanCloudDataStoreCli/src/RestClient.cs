using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Security.CCAuth;
using Obrotro.CloudServices.Security.CCAuth.Cryptography;
using Obrotro.CloudServices.Security.CCAuth.Interop;
using Obrotro.CloudServices.Security.CCAuth.Net;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.DistributedTracing;
using Newtonsoft.Json;
using RestSharp;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
///     Provides a means for identifying how request data is being serialized.
/// </summary>
public enum DataFormat
{
    /// <summary>
    ///     The JSON data format.
    /// </summary>
    Json = 0,

    /// <summary>
    ///     The XML data format.
    /// </summary>
    Xml = 1,

    /// <summary>
    ///     The text data format.
    /// </summary>
    Text = 2
}

/// <summary>
///     A simple RESTful client.
/// </summary>
public sealed class RestClient
{
    /// <summary>
    ///     Mapping of .NET HTTP method types to their equivalent <see cref="RequestMethod">request method</see> enumerations.
    /// </summary>
    private static readonly IDictionary<string, RequestMethod> RequestMethodsMapping =
        new SortedDictionary<string, RequestMethod>
        {
            { nameof(Method.GET).ToLowerInvariant(), RequestMethod.GET },
            { nameof(Method.HEAD).ToLowerInvariant(), RequestMethod.HEAD },
            { nameof(Method.POST).ToLowerInvariant(), RequestMethod.POST },
            { nameof(Method.PUT).ToLowerInvariant(), RequestMethod.PUT },
            { nameof(Method.PATCH).ToLowerInvariant(), RequestMethod.PATCH },
            { nameof(Method.OPTIONS).ToLowerInvariant(), RequestMethod.OPTIONS },
            { nameof(Method.DELETE).ToLowerInvariant(), RequestMethod.DELETE },
            { "trace", RequestMethod.TRACE }
        };

    /// <summary>
    ///    The REST client instance bound to the remote server
    /// </summary>
    private readonly RestSharp.RestClient? _client;

    /// <summary>
    ///     Cloud credentials used to sign requests
    /// </summary>
    private readonly ObviNexAuthenticationProfile? _cwcCredentials;

    /// <summary>
    ///     The current logger
    /// </summary>
    private readonly ILogInstance? _logger;

    /// <summary>
    /// One activity source is shared by every client instance, and all activities are named under
    /// this library's prefix.
    /// </summary>
    private static readonly ObrotroActivitySource RestClientActivitySource = new(typeof(RestClient));

    /// <summary>
    /// The caller's process name 
    /// </summary>
    private static readonly string CurrentProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;

    /// <summary>
    ///     A simple RESTful Client
    /// </summary>
    /// <param name="serverUri">The base URI</param>
    /// <param name="controlPlaneId">The control plane id sent as a header</param>
    /// <param name="customerId">The customer id sent as a header</param>
    /// <param name="defaultUriHeaders">Default URI header settings</param>
    /// <param name="defaultUriSegments">Default URI segment settings</param>
    /// <param name="defaultUriParameters">Default URI parameter settings</param>
    /// <param name="cwcCredentials">Default CWC Credentials</param>
    /// <param name="logger">The logger instance used for displaying messages</param>
    /// <param name="serializer">The serializer to be used</param>
    /// <param name="connectionLeaseTimeoutSeconds">Currently unused</param>
    public RestClient(string serverUri, string controlPlaneId, string customerId,
        IEnumerable<KeyValuePair<string, string>>? defaultUriHeaders,
        IEnumerable<KeyValuePair<string, string>>? defaultUriSegments,
        IEnumerable<KeyValuePair<string, object>>? defaultUriParameters,
        ObviNexAuthenticationProfile cwcCredentials, ILogInstance? logger = null, JsonSerializer? serializer = null, int connectionLeaseTimeoutSeconds = 15)
    {
        // The logger may be null, so every log call in this class uses the null-conditional
        // operator.
        _logger = logger;
        Serializer = serializer ?? new JsonSerializer();

        // At least one of ServiceKey or BearerToken must be set, or construction fails; only
        // ServiceKey can actually sign a request later.
        if (String.IsNullOrEmpty(cwcCredentials.ServiceKey) && String.IsNullOrEmpty(cwcCredentials.BearerToken))
        {
            _logger?.TraceErr("DataStoreClient.RestClient: cwcCredentials missing both ServiceKey and BearerToken.");
            throw new ArgumentException("DataStoreClient.RestClient: cwcCredentials missing both ServiceKey and BearerToken.");
        }
        _cwcCredentials = cwcCredentials;

        // This sets the protocol for the whole process, not just this client, and overwrites any
        // value set by the host.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        
        _client = new RestSharp.RestClient(serverUri);
        if (_client is not null)
        {
            _client.UserAgent = $"{Assembly.GetExecutingAssembly().GetName().Name}, Version={Assembly.GetExecutingAssembly().GetName().Version}";

            // Add pre-defined uri headers
            if (defaultUriHeaders is not null)
            {
                foreach (var uriHeaders in defaultUriHeaders)
                {
                    _client.AddDefaultHeader(uriHeaders.Key, uriHeaders.Value);
                }
                // Accept is only added when default headers are supplied; with none, requests
                // carry no Accept header from this client.
                _client.AddDefaultHeader("Accept", "application/json");
            }

            _client.AddDefaultHeader("Accept-Encoding", "gzip, deflate");

            // Add pre-defined parameters
            if (defaultUriParameters is not null)
            {
                foreach (var uriParameters in defaultUriParameters)
                {
                    _client.AddDefaultParameter(uriParameters.Key, uriParameters.Value);
                }
            }

            // Add pre-defined segments
            if (defaultUriSegments is not null)
            {
                foreach (var uriSegments in defaultUriSegments)
                {
                    _client.AddDefaultUrlSegment(uriSegments.Key, uriSegments.Value);
                }
            }

            // Headers added here are defaults, so they are sent on every request made through this
            // client.
            AddXdHeaders(controlPlaneId, customerId);
        }
    }

    /// <summary>
    /// REST client serializer
    /// </summary>
    public JsonSerializer Serializer { get; set; }

    /// <summary>
    ///     Sets the request timeout
    /// </summary>
    public void SetTimeout( int requestTimeoutSeconds )
    {
        // 0 means there's no timeout
        // The underlying restsharp code only accepts an int, not a long, and so requestTimeoutSeconds*1000 can overflow
        _client!.Timeout = (int)TimeSpan.FromSeconds(requestTimeoutSeconds).TotalMilliseconds;
    }

    /// <summary>
    ///     Asynchronously performs supported file downloads
    /// </summary>
    /// <returns>Indicates whether the operation succeeded or not</returns>
    public async Task<bool> DoFileDownloadAsync(Method httpMethod, string uri,
        IDictionary<string, object>? uriParameters,
        Stream outStream)
    {
        using var restActivity = RestClientActivitySource.StartActivity("Obrotro.RalveVan.Cloud.DataStore.Client/" + nameof(DoFileDownloadAsync), ActivityKind.Client);

        try
        {
            if (string.IsNullOrEmpty(uri))
            {
                throw new ArgumentNullException(nameof(uri));
            }

            var request = new RestRequest(uri, httpMethod) { JsonSerializer = Serializer };

            AddTraceHeadersToRequest(request, restActivity);

            // Add URI parameters
            if (uriParameters is not null)
            {
                AddParameterToRequest(request, uriParameters, string.Empty);
            }

            if (_cwcCredentials is not null)
            {
                AddCwcAuthHeaderToRequest(request);
            }

            // The response body is copied straight into the caller's stream, so on failure the
            // stream may already hold partial or error content.
            request.ResponseWriter = (stream) => { stream.CopyTo(outStream); };
            
            // Assumed little to no files will download so expected latency can be provided here
            // Throws: RestSharpException
            var result = await _client!.ExecuteAsync(request).ConfigureAwait(false);

            // Only 200 counts as success; any other status, including 204 or 206, returns false.
            if (result.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }

            // Status code isn't OK
            _logger?.TraceErr(
                $"DataStoreRestClient.DoHttpCall: HTTP REST Call failed with StatusCode:{result.StatusCode}-{result.StatusDescription}, Content:{result.Content}, Xd-Transaction:{GetTransactionId(restActivity)}");
        }
        catch (Exception ex)
        {
            // Exceptions are logged and recorded but not rethrown, so callers see only false and
            // must check the log for the cause.
            _logger?.TraceErr(ex.Message);
            restActivity?.RecordException(ex, false);
        }

        return false;
    }

    /// <summary>
    ///     Performs supported file downloads
    /// </summary>
    /// <returns>Indicates whether the operation succeeded or not</returns>
    public bool DoFileDownload(Method httpMethod, string uri, IDictionary<string, object>? uriParameters,
        Stream outStream)
    {
        // Blocks the calling thread until the download ends; ConfigureAwait(false) inside avoids
        // resuming on a captured context.
        return DoFileDownloadAsync(httpMethod, uri, uriParameters, outStream).ConfigureAwait(false).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Asynchronously performs supported file uploads
    /// </summary>
    /// <typeparam name="T">The object type to be deserialized</typeparam>
    /// <param name="httpMethod">The HTTP method</param>
    /// <param name="uri">The base URI</param>
    /// <param name="fileName">The file name</param>
    /// <param name="stream">The file stream to be uploaded</param>
    /// <param name="contentType">The File content type</param>
    /// <param name="uriParameters">The URI parameter settings</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    public async Task<T> DoFileUploadAsync<T>(Method httpMethod, string uri, string fileName, Stream stream, string contentType, IDictionary<string, object>? uriParameters)
    {
        // Unlike the download path, the argument check here throws to the caller before any
        // activity is started.
        if (string.IsNullOrEmpty(uri))
        {
            throw new ArgumentNullException(nameof(uri));
        }
        using var restActivity = RestClientActivitySource.StartActivity("Obrotro.RalveVan.Cloud.DataStore.Client/" + nameof(DoFileUploadAsync) + $"<{typeof(T).Name}>", ActivityKind.Client);

        var request = new RestRequest(uri, httpMethod) { JsonSerializer = Serializer };
        AddTraceHeadersToRequest(request, restActivity);

        // The file name is also the form field name; ContentLength reads stream.Length, so the
        // stream must be seekable.
        request.Files.Add(new FileParameter
        {
            ContentLength = stream.Length,
            ContentType = contentType,
            FileName = fileName,
            Name = fileName,
            Writer = stream.CopyTo
        });
        // Forces multipart encoding even when the request has no other form fields.
        request.AlwaysMultipartFormData = true;

        // Add URI parameters
        if (uriParameters is not null)
        {
            AddParameterToRequest(request, uriParameters, string.Empty);
        }

        if (_cwcCredentials is not null)
        {
            AddCwcAuthHeaderToRequest(request);
        }

        // Throws: RestSharpException
        var result = await _client!.ExecuteAsync(request).ConfigureAwait(false);

        if (result.StatusCode == HttpStatusCode.OK)
        {
            // On 200 the body is parsed with the JsonConvert defaults, not the Serializer settings
            // used for the request body.
            return JsonConvert.DeserializeObject<T>(result.Content)!;
        }

        // A 404 returns default(T), null for reference types, instead of throwing; callers must
        // handle that.
        if (result.StatusCode == HttpStatusCode.NotFound)
        {
            // Not finding something doesn't mean that the datastore is offline
            return default!;
        }

        // Status code isn't OK
        _logger?.TraceErr(
            $"DataStoreRestClient.DoHttpCall: HTTP REST Call failed with StatusCode:{result.StatusCode}-{result.StatusDescription}, Content:{result.Content}, Xd-Transaction:{GetTransactionId(restActivity)}");
        // Any status other than 200 or 404 is logged, then turned into an exception that is
        // recorded on the activity and thrown.
        var ex = HandleException(result.Content, result.StatusDescription, result.ErrorException);
        restActivity?.RecordException(ex);
        throw ex;
    }

    /// <summary>
    /// Performs supported file uploads
    /// </summary>
    /// <typeparam name="T">The object type to be deserialized</typeparam>
    /// <param name="httpMethod">The HTTP method</param>
    /// <param name="uri">The base URI</param>
    /// <param name="fileName">The file name</param>
    /// <param name="stream">The file stream to be uploaded</param>
    /// <param name="contentType">The File content type</param>
    /// <param name="uriParameters">The URI parameter settings</param>
    /// <returns></returns>
    public T DoFileUpload<T>(Method httpMethod, string uri, string fileName, Stream stream, string contentType, IDictionary<string, object>? uriParameters)
    {
        return DoFileUploadAsync<T>(httpMethod, uri, fileName, stream, contentType, uriParameters).ConfigureAwait(false).GetAwaiter().GetResult();
    }

    /// <summary>
    /// Asynchronously performs supported file uploads
    /// </summary>
    /// <typeparam name="T">The object type to be deserialized</typeparam>
    /// <param name="httpMethod">The HTTP method</param>
    /// <param name="uri">The base URI</param>
    /// <param name="filePath">The file path to be uploaded</param>
    /// <param name="contentType">The File content type</param>
    /// <param name="uriParameters">The URI parameter settings</param>
    /// <returns></returns>
    public async Task<T> DoFileUploadAsync<T>(Method httpMethod, string uri, string filePath, string contentType, IDictionary<string, object>? uriParameters)
    {
        // The file stream stays open until the upload and response have completed, then it is
        // disposed.
        using var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);

        return await DoFileUploadAsync<T>(httpMethod, uri, Path.GetFileName(filePath), fileStream, contentType, uriParameters).ConfigureAwait(false);
    }

    /// <summary>
    /// Performs supported file uploads
    /// </summary>
    /// <typeparam name="T">The object type to be deserialized</typeparam>
    /// <param name="httpMethod">The HTTP method</param>
    /// <param name="uri">The base URI</param>
    /// <param name="filePath">The file path to be uploaded</param>
    /// <param name="contentType">The File content type</param>
    /// <param name="uriParameters">The URI parameter settings</param>
    /// <returns></returns>
    public T DoFileUpload<T>(Method httpMethod, string uri, string filePath, string contentType, IDictionary<string, object>? uriParameters)
    {
        return DoFileUploadAsync<T>(httpMethod, uri, filePath, contentType, uriParameters).ConfigureAwait(false).GetAwaiter().GetResult();
    }

    /// <summary>
    ///     Asynchronously performs supported HTTP calls.
    /// </summary>
    /// <typeparam name="T">The object type to be deserialized</typeparam>
    /// <returns></returns>
    public async Task<T> DoHttpCallAsync<T>(Method httpMethod, string uri,
        IDictionary<string, string>? uriHeaders,
        IDictionary<string, string>? uriSegments,
        IDictionary<string, object>? uriParameters,
        object requestBody = null!,
        DataFormat requestDataFormat = DataFormat.Json,
        string transactionId = null!)
    {
        if (string.IsNullOrEmpty(uri))
        {
            throw new ArgumentNullException(nameof(uri));
        }

        using var restActivity = RestClientActivitySource.StartActivity("Obrotro.RalveVan.Cloud.DataStore.Client/" + nameof(DoHttpCallAsync) + $"<{typeof(T).Name}>", ActivityKind.Client);

        var request = new RestRequest(uri, httpMethod) { JsonSerializer = Serializer };

        // Add URI headers
        if (uriHeaders is not null)
        {
            foreach (var header in uriHeaders)
            {
                // Headers and segments with null or empty values are skipped, so an empty value
                // never overrides a default.
                if (!string.IsNullOrEmpty(header.Value))
                {
                    request.AddHeader(header.Key, header.Value);
                }
            }
        }
        
        // Trace headers are added after the caller's headers, so the transaction id headers always
        // come from this client.
        AddTraceHeadersToRequest(request, restActivity, transactionId);
        // Add URI segments
        if (uriSegments is not null)
        {
            foreach (var segment in uriSegments)
            {
                if (!string.IsNullOrEmpty(segment.Value))
                {
                    request.AddUrlSegment(segment.Key, segment.Value);
                }
            }
        }

        // Add URI parameters
        if (uriParameters is not null)
        {
            // Parameters are added before the body, because a non-null body forces them onto the
            // query string.
            AddParameterToRequest(request, uriParameters, requestBody);
        }

        // Add the request body
        if (requestBody is not null)
        {
            switch (requestDataFormat)
            {
                case DataFormat.Json:
                    request.RequestFormat = RestSharp.DataFormat.Json;
                    request.AddJsonBody(requestBody);
                    break;

                case DataFormat.Xml:
                    request.RequestFormat = RestSharp.DataFormat.Xml;
                    request.AddXmlBody(requestBody);
                    break;

                default:
                    // Any format other than Json or Xml is sent as a raw text/plain body.
                    request.AddParameter("text/plain", requestBody, ParameterType.RequestBody);
                    break;
            }
        }

        if (_cwcCredentials is not null)
        {
            // Signing runs last because it builds the final URI from the request; a header,
            // segment or parameter added afterwards would not match the signed URL.
            AddCwcAuthHeaderToRequest(request);
        }

        // Throws: RestSharpException
        var result = await _client!.ExecuteAsync(request).ConfigureAwait(false);

        if (result.StatusCode == HttpStatusCode.OK)
        {
            return JsonConvert.DeserializeObject<T>(result.Content)!;
        }

        if (result.StatusCode == HttpStatusCode.NotFound)
        {
            // Not finding something doesn't mean that the datastore is offline
            return default!;
        }

        // Status code isn't OK
        _logger?.TraceErr(
            $"DataStoreRestClient.DoHttpCall: HTTP REST Call failed with StatusCode:{result.StatusCode}-{result.StatusDescription}, Content:{result.Content}, Xd-Transaction:{GetTransactionId(restActivity)}");
        var ex = HandleException(result.Content, result.StatusDescription, result.ErrorException);
        restActivity?.RecordException(ex);
        throw ex;
    }

    /// <summary>
    ///     Performs supported HTTP calls.
    /// </summary>
    /// <typeparam name="T">The object type to be deserialized</typeparam>
    /// <returns></returns>
    public T DoHttpCall<T>(Method httpMethod, string uri,
        IDictionary<string, string>? uriHeaders,
        IDictionary<string, string>? uriSegments,
        IDictionary<string, object>? uriParameters,
        object requestBody = null!,
        DataFormat requestDataFormat = DataFormat.Json,
        string transactionId = null!)
    {
        return DoHttpCallAsync<T>(httpMethod, uri, uriHeaders, uriSegments, uriParameters, requestBody,
            requestDataFormat, transactionId).ConfigureAwait(false).GetAwaiter().GetResult();
    }

    /// <summary>
    ///     Managed CWC
    /// </summary>
    /// <param name="request"></param>
    private void AddCwcAuthHeaderToRequest(IRestRequest request)
    {
        if (!string.IsNullOrEmpty(_cwcCredentials!.ServiceKey))
        {
            // The signature covers this exact absolute URI, which is also sent in X-XD-SignedUrl
            // so the server can check the same string.
            var url = _client!.BuildUri(request).AbsoluteUri;
            using var signer =
                new RSASigner(_cwcCredentials!.ServiceKey!, NativeLibrary.Managed);
            // DisposeSigner is false because the signer has its own using statement and is
            // disposed there.
            using var handle = new CCAuthHandle(new CCAuthHandleOptions
            {
                ConfigurationOptions = new CCAuthOptions
                {
                    ServiceName = !string.IsNullOrEmpty(_cwcCredentials!.ServiceName)
                        ? _cwcCredentials!.ServiceName
                        : null,
                    ServiceInstanceId = !string.IsNullOrEmpty(_cwcCredentials!.InstanceId)
                        ? _cwcCredentials!.InstanceId
                        : null,
                    AllowCustomAdministrators = true,
                    NativeLibrary = NativeLibrary.Managed
                },
                Signer = signer,
                DisposeSigner = false
            });

            using var message = new RequestMessage
            {
                Uri = url,
                Method = GetRequestMethod(request.Method)
            };

            // For example, a token abc is sent as: CWSAuth Service="abc".
            var authToken = "CWSAuth Service=\"" + handle.CreateServiceKey(message) + "\"";

            request.AddHeader("Authorization", authToken);
            request.AddHeader(SignedUrl, url);

            return;
        }
        // A bearer token alone passes the constructor check but is rejected here on the first
        // request.
        throw new ArgumentException("Unsupported credentials, only a service key and service name combo is supported");
    }

    /// <summary>
    /// add Xd common headers to client
    /// </summary>
    /// <param name="controlPlaneId"></param>
    /// <param name="customerId"></param>
    private void AddXdHeaders(string controlPlaneId, string customerId)
    {
        // Add Control Plane Id header
        if(!string.IsNullOrEmpty(controlPlaneId))
        {
            // The control plane header is only sent when an id is given; the customer header is
            // always sent.
            _client!.AddDefaultHeader(ControlPlaneIdHeader, controlPlaneId);
        }

        // Add Customer Id header
        _client!.AddDefaultHeader(
            CustomerIdHeader, string.IsNullOrEmpty(customerId) ? "root" : customerId);

        //API version header
        _client!.AddDefaultHeader(ApiVersion, "V1_1");

        //Calling Caller
        _client!.AddDefaultHeader(CallerProcessHeader, CurrentProcessName);
        // The host name is read once per client, when the client is built.
        _client!.AddDefaultHeader(CallerHostHeader, Dns.GetHostName());
    }

    /// <summary>
    /// Add all the URI parameters to the specified request. Array values are always added as query string parameters.
    /// If the request body is not null, it uses the "QueryString" parameter type for all the uri parameters.
    /// Otherwise, it uses the default "GetOrPost" parameter type.
    /// </summary>
    /// <param name="request">The request. This function will change the state of uri parameters only</param>
    /// <param name="uriParameters">uri parameter to add</param>
    /// <param name="requestBody">Request body (if any)</param>
    private static void AddParameterToRequest(IRestRequest request, IDictionary<string, object> uriParameters, object? requestBody)
    {
        foreach (var parameter in uriParameters)
        {
            // Each array element becomes its own repeated query parameter, for example k=[1,2]
            // gives ?k=1&k=2.
            if (parameter.Value is not null && parameter.Value.GetType().IsArray)
            {
                var arr = parameter.Value as Array;
                // Null elements in the array are passed through as they are.
                foreach (var val in arr!)
                {
                    request.AddParameter(parameter.Key, val, ParameterType.QueryString);
                }
            }
            else
            {
                // Always add uri parameters as ParameterType.QueryString if we are sending along a request body
                // This gets Cirrus Query Micro Service to do batch querying with path-property arrays on DS PATCH
                if (requestBody is not null)
                {
                    request.AddParameter(parameter.Key, parameter.Value, ParameterType.QueryString);
                }
                else
                {
                    // With no body, RestSharp decides where the value goes, and for POST or PUT it
                    // may end up in the form body.
                    request.AddParameter(parameter.Key, parameter.Value);
                }
            }
        }
    }

    /// <summary>
    /// Gets the RequestMethod corresponding to restsharp.Method
    /// </summary>
    /// <param name="method">restsharp.Method</param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    private static RequestMethod GetRequestMethod(Method method)
    {
        // The method name is lowercased before lookup, so matching does not depend on case; an
        // unmapped method throws.
        if (!RequestMethodsMapping.TryGetValue(method.ToString().ToLowerInvariant(), out var requestMethod))
        {
            throw new ArgumentException($"Cannot map {method} to equivalent RequestMethod enum", nameof(method));
        }
        return requestMethod;
    }

    /// <summary>
    /// Retrieves the transaction ID set for this client, if any
    /// </summary>
    /// <returns>The current transaction ID for this client, or a new one if no transaction ID has been set</returns>
    private string GetTransactionId(Activity? restActivity)
    {
        if (restActivity != null)
        {
            return restActivity.TransactionId();
        }
        if (_logger is LoggerToILogInstance loggerToILogInstance)
        {
            return loggerToILogInstance.TransactionId;
        }
        // For other logger types, a public TransactionId property is read by reflection; if it
        // returns null, the ToString call throws.
        PropertyInfo? member = _logger?.GetType()?.GetProperty("TransactionId");
        // Without any source, a new GUID is made on each call, so the logged id can differ from
        // the one sent in the headers.
        return member != null ? member.GetValue(_logger, null)!.ToString()! : Guid.NewGuid().ToString();
    }
    
    /// <summary>
    /// Add open telemetry trace headers
    /// Add executing activity and op id to Hypertext Transfer Protocol (HTTP) call.
    /// Adds to request headers the activity information as w3c trace context:  https://www.w3.org/TR/trace-context/
    /// Send Activity.Id as 'traceparent' header from client to server
    /// Send Activity.TraceState as 'tracestate' header from client to server
    /// </summary>
    /// <param name="request"></param>
    /// <param name="restActivity"></param>
    /// <param name="transactionId">The transaction id to send; when null, it is taken from the activity or the logger</param>
    private void AddTraceHeadersToRequest(RestRequest request, Activity? restActivity, string? transactionId = null)
    {
        if (restActivity != null)
        {
            // set the URL on the activity 
            if (restActivity.IsAllDataRequested)
            {
                // The existing hook is kept and chained, so a callback set earlier still runs
                // after the tag is set.
                Action<IHttp>? originalBeforeRequest = request.OnBeforeRequest;
                request.OnBeforeRequest = http =>
                    {
                        restActivity.SetTag("http.url", http.Url.ToString());
                        originalBeforeRequest?.Invoke(http);
                    };
            }

            // Id is only in W3C form when the activity uses the W3C id format; it is sent as is.
            if (restActivity.Id != null)
            {
                request.AddHeader("traceparent", restActivity.Id);
            
                // needed to add this in order to correlate with jaeger when calling C# code
                if (!string.IsNullOrWhiteSpace(restActivity.TraceStateString))
                {
                    request.AddHeader("tracestate", restActivity.TraceStateString);
                }
            }
        }
        
        // An explicit id wins; an empty string is used as given, and only null falls back to the
        // lookup.
        var transactionIdToUse = transactionId ?? GetTransactionId(restActivity);
        
        request.AddHeader(TransactionIdHeader, transactionIdToUse);
        // The same id is sent under both header names.
        request.AddHeader(ObrotroTransactionIdHeader, transactionIdToUse);
    }

    /// <summary>
    ///     Handles exception to extract the RestException
    /// </summary>
    /// <param name="content">Status Content of the request for information on description</param>
    /// <param name="desc">The HTTP description</param>
    /// <param name="restException">restsharp exception if any</param>
    /// <returns></returns>
    private static Exception HandleException(string content, string desc, Exception? restException)
    {
        DatastoreException? ex = null;

        // Try to handle extract any embedded rest exception
        if (!String.IsNullOrEmpty(content))
        {
            try
            {
                // A body that is not valid JSON for this shape is swallowed, and a plain exception
                // is returned instead.
                ex = JsonConvert.DeserializeObject<DatastoreException>(content);
            }
            catch
            {
            }
        }

        // If not available construct a standard exception
        if (ex is null)
        {
            return new Exception(desc, restException);
        }

        // Handle special cases here
        if (!string.IsNullOrEmpty(ex.ExceptionType) && ex.ExceptionType.Contains("DocumentUpdatePreConditionFailedException"))
        {
            // A failed precondition on a conditional update becomes a ConditionalUpdateException,
            // so callers can retry it separately.
            return new Obrotro.RalveVan.Cloud.DataStore.Client.exceptions.ConditionalUpdateException(ex.ExceptionMessage, restException);
        }

        // The service's error type becomes the outer message, and the service message is in the
        // inner exception.
        return new Exception(ex.ErrorType, new Exception(ex.Message, restException));
    }

    #region Constants

    private const string CustomerIdHeader = "X-XD-CustomerId";

    private const string ControlPlaneIdHeader = "X-XD-ControlPlaneId";

    private const string CallerProcessHeader = "X-XD-CallerProcess";

    private const string CallerHostHeader = "X-XD-CallerHost";

    /// <summary>
    /// Provide ApiVersion header to be passed to cloud
    /// </summary>
    private const string ApiVersion = "X-Api-Version";

    private const string SignedUrl = "X-XD-SignedUrl";

    private const string TransactionIdHeader = "X-Xd-TransactionId";

    private const string ObrotroTransactionIdHeader = "Obrotro-TransactionId";
    #endregion
    #region DataStore Exception handling

    /// <summary>
    /// This is the shape of the error body the service returns; property names are matched by
    /// Newtonsoft's case-insensitive binding.
    /// </summary>
    private class DatastoreException
    {
        public string? Message { get; set; }
        public string? Source { get; set; }
        public string? ErrorType { get; set; }
        public string? ExceptionType { get; set; }
        public string? ExceptionMessage { get; set; }
        public string? StackTrace { get; set; }
    }

    #endregion
}
