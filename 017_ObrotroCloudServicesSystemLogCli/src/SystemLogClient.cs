/*
 * Implements the system log client on top of the ServiceClient base class, which does the HTTP
 * work. Each overload without a token forwards CancellationToken.None to its token-taking twin.
 * Each token-taking method sends one raw request to a relative path ("ping", "records" or
 * "records/{id}") and disposes the response after use. It then checks the status and deserializes
 * the body with ReadContentAsync. The begin and end variants write a request type, and for end a
 * correlation id, onto the caller's create object and then hand it to CreateRecordAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.SystemLog.ApiModels;
using Obrotro.CloudServices.SystemLog.ApiModels.Request;

namespace Obrotro.CloudServices.SystemLog.Client
{
    public sealed class SystemLogClient : ServiceClient, ISystemLogClient
    {
        /// <summary>
        /// The round-trip "o" format writes an ISO 8601 timestamp with seven fractional-second
        /// digits. After ToUniversalTime it ends in "Z", so the query values carry no local offset.
        /// </summary>
        private const string DateTimeFormat = "o";
        /// <summary>
        /// A shared zero-length array used when no query is given, so no new array is built on each
        /// call.
        /// </summary>
        private static readonly KeyValuePair<string, string>[] EmptyParameters = new KeyValuePair<string, string>[0];

        /// <summary>
        /// The argument check in each constructor body runs only after the base constructor has
        /// already received the URI.
        /// </summary>
        public SystemLogClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, handler, disposeHandler)
        {
            // The Uri overloads check only for null, while the string overloads below also reject
            // an empty string.
            ThrowIfNull(serviceUri, nameof(serviceUri));
        }

        public SystemLogClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, parameters, handler, disposeHandler)
        {
            ThrowIfNull(serviceUri, nameof(serviceUri));
        }

        public SystemLogClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, settings, handler, disposeHandler)
        {
            ThrowIfNull(serviceUri, nameof(serviceUri));
        }

        public SystemLogClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, handler, disposeHandler)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
        }

        public SystemLogClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, parameters, handler, disposeHandler)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
        }

        public SystemLogClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, settings, handler, disposeHandler)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
        }

        public Task<bool> PingAsync()
        {
            return PingAsync(CancellationToken.None);
        }

        public async Task<bool> PingAsync(CancellationToken cancellationToken)
        {
            // The response is disposed when the using block ends, on both the false and the true
            // return paths.
            using (var response = await RawGetAsync(cancellationToken, "ping")
                .ConfigureAwait(false))
            {
                // On a non-success status, no body is read and the method reports false instead of
                // throwing. Exceptions raised by the request itself still propagate.
                if (!response.IsSuccessStatusCode) return false;

                var data = await ReadContentAsync<bool>(response, cancellationToken)
                    .ConfigureAwait(false);

                return data;
            }
        }

        public Task<RecordsResult> GetRecordsAsync(GetRecordsQuery requestQuery)
        {
            return GetRecordsAsync(requestQuery, CancellationToken.None);
        }

        public async Task<RecordsResult> GetRecordsAsync(GetRecordsQuery requestQuery, CancellationToken cancellationToken)
        {
            // With a query, both bounds are converted to UTC before formatting, and Limit is sent
            // as text. With a null query, no parameters are sent and the continuation header below
            // is skipped.
            var parameters = requestQuery != null ? new KeyValuePair<string, string>[]
            {
                Pairing.Of("StartDateTime", requestQuery.StartDateTime.ToUniversalTime().ToString(DateTimeFormat)),
                Pairing.Of("EndDateTime", requestQuery.EndDateTime.ToUniversalTime().ToString(DateTimeFormat)),
                Pairing.Of("Limit", requestQuery.Limit.ToString())
            } : EmptyParameters;

            // RequestSettings returns a copy, so the header list assigned below goes with this
            // request only.
            var settings = this.RequestSettings;
            if (requestQuery != null)
            {
                var headers = new List<KeyValuePair<string, string>>();
                // Existing headers are copied into the new list first, because assigning
                // settings.Headers replaces the whole list. Without the copy, headers configured
                // on the client would be dropped from this request.
                if (settings.Headers.HasValue) headers = settings.Headers.Value.ToList();

                // The continuation token is added even when it is null or empty, and nothing here
                // checks its value.
                headers.Add(new KeyValuePair<string, string>("X-CC-ContinuationToken", requestQuery.ContinuationToken));
                settings.Headers = headers;
            }

            // The copied settings go to the request, so the extra header affects only this call.
            using (var response = await RawGetAsync(cancellationToken, settings, "records", parameters)
                .ConfigureAwait(false))
            {
                // Unlike PingAsync, a failed status throws HttpRequestException here instead of
                // returning a value.
                response.EnsureSuccessStatusCode();

                var data = await ReadContentAsync<RecordsResult>(response, cancellationToken)
                    .ConfigureAwait(false);
               
                return data;
            }
        }

        public Task<SystemLogRecord> GetRecordAsync(string recordId, GetRecordQuery getRecordQuery)
        {
            return GetRecordAsync(recordId, getRecordQuery, CancellationToken.None);
        }

        /// <summary>
        /// The record is fetched with a POST that sends getRecordQuery as the JSON body, not with a
        /// GET.
        /// </summary>
        public async Task<SystemLogRecord> GetRecordAsync(string recordId, GetRecordQuery getRecordQuery, CancellationToken cancellationToken)
        {
            ThrowIfNullOrEmpty(recordId, nameof(recordId));

            // The id is concatenated straight into the relative path, so an id of "42" gives
            // "records/42".
            var path = "records/" + recordId;
            using (var response = await RawPostJsonAsync(cancellationToken, path, getRecordQuery)
                .ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                var record = await ReadContentAsync<SystemLogRecord>(response, cancellationToken)
                    .ConfigureAwait(false);

                return record;
            }
        }

        public Task<SystemLogRecordCreateResult> CreateBeginRecordAsync(SystemLogRecordCreate systemLogRecordCreate)
        {
            return CreateBeginRecordAsync(systemLogRecordCreate, CancellationToken.None);
        }

        /// <summary>
        /// This overload writes to the caller's object, so after the call the object keeps
        /// RequestType set to StartRequest.
        /// </summary>
        public Task<SystemLogRecordCreateResult> CreateBeginRecordAsync(SystemLogRecordCreate systemLogRecordCreate, CancellationToken cancellationToken)
        {
            // A null argument fails at this assignment with NullReferenceException, before the
            // null check in CreateRecordAsync can run.
            systemLogRecordCreate.RequestType = PostRecordRequestType.StartRequest;
            return CreateRecordAsync(systemLogRecordCreate, cancellationToken);
        }

        public Task<SystemLogRecordCreateResult> CreateEndRecordAsync(SystemLogRecordCreate systemLogRecordCreate, string systemLogCorrelationId)
        {
            return CreateEndRecordAsync(systemLogRecordCreate, systemLogCorrelationId, CancellationToken.None);
        }

        /// <summary>
        /// Both assignments overwrite whatever the caller's object held. Reusing one instance after
        /// a begin call therefore turns it into an end request.
        /// </summary>
        public Task<SystemLogRecordCreateResult> CreateEndRecordAsync(SystemLogRecordCreate systemLogRecordCreate, string systemLogCorrelationId, CancellationToken cancellationToken)
        {
            systemLogRecordCreate.RequestType = PostRecordRequestType.EndRequest;
            systemLogRecordCreate.SystemLogCorrelationId = systemLogCorrelationId;
            return CreateRecordAsync(systemLogRecordCreate, cancellationToken);
        }

        public Task<SystemLogRecordCreateResult> CreateRecordAsync(SystemLogRecordCreate systemLogRecordCreate)
        {
            return CreateRecordAsync(systemLogRecordCreate, CancellationToken.None);
        }

        public async Task<SystemLogRecordCreateResult> CreateRecordAsync(SystemLogRecordCreate systemLogRecordCreate, CancellationToken cancellationToken)
        {
            // The same null check covers plain creates, because the begin and end variants
            // dereference the argument before they reach this line.
            ThrowIfNull(systemLogRecordCreate, nameof(systemLogRecordCreate));

            // New records are posted as JSON to the same "records" path that GetRecordsAsync reads
            // with GET.
            using (var response = await RawPostJsonAsync(cancellationToken, "records", systemLogRecordCreate)
                .ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();

                // The result is deserialized only after EnsureSuccessStatusCode has passed, so an
                // error body is never parsed as a create result.
                var data = await ReadContentAsync<SystemLogRecordCreateResult>(response, cancellationToken)
                    .ConfigureAwait(false);

                return data;
            }
        }
    }
}
