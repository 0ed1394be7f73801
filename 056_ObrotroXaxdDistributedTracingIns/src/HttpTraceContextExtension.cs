/*
 * Carries the current trace context across HTTP calls in both directions and tags a server-side
 * activity with request details. For outgoing requests, the same three headers are written onto
 * either header type: the transaction id, traceparent and, when present, tracestate. The overloads
 * without an activity argument read Activity.Current. For incoming requests, parsing is left to
 * ActivityContextFactory and SetTransactionIdFromHeader, which reach the headers through the
 * HttpHeadersTryGetValues adapter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Web;

namespace Obrotro.Xaxd.DistributedTracing.Instrumentation.Http
{
    using Headers = System.Net.Http.Headers.HttpHeaders;

    public static class HttpTraceContextExtension
    {
        public static Headers AddTraceContextHeaders(this Headers headers)
        {
            return AddTraceContextHeaders(headers, Activity.Current);
        }

        public static Headers AddTraceContextHeaders(this Headers headers, Activity traceContextActivity)
        {
            // With no activity nothing is added, so the caller gets back the same headers and can
            // keep chaining.
            if (traceContextActivity == null)
            {
                return headers;
            }

            // Add appends to any values already under a header name rather than replacing them, so
            // calling this twice on the same headers puts a second value under each name.
            headers.Add("Obrotro-TransactionId", traceContextActivity.TransactionId());
            headers.Add("traceparent", traceContextActivity.Id);
            // A null or empty trace state is left out entirely rather than sent as an empty
            // tracestate header.
            if (!string.IsNullOrEmpty(traceContextActivity.TraceStateString))
            {
                headers.Add("tracestate", traceContextActivity.TraceStateString);
            }

            return headers;
        }

        public static WebHeaderCollection AddTraceContextHeaders(this WebHeaderCollection headers)
        {
            return AddTraceContextHeaders(headers, Activity.Current);
        }

        public static WebHeaderCollection AddTraceContextHeaders(this WebHeaderCollection headers, Activity traceContextActivity)
        {
            if (traceContextActivity == null)
            {
                return headers;
            }

            headers.Add("Obrotro-TransactionId", traceContextActivity.TransactionId());
            headers.Add("traceparent", traceContextActivity.Id);
            // Same rule as the HttpHeaders overload: an empty trace state sends no header.
            if (!string.IsNullOrEmpty(traceContextActivity.TraceStateString))
            {
                headers.Add("tracestate", traceContextActivity.TraceStateString);
            }

            return headers;
        }

        public static ICollection<KeyValuePair<string, string>> TraceContextHeadersCollection(this Activity activity)
        {
            // Both a null activity and an activity whose Id is still null yield a shared empty
            // array, so callers can loop over the result without checks.
            if (activity?.Id == null)
            {
                return Array.Empty<KeyValuePair<string, string>>();
            }

            // The headers come in a fixed order: transaction id, traceparent, then tracestate only
            // when non-empty, giving three pairs or two.
            if (!string.IsNullOrEmpty(activity.TraceStateString))
            {
                return new KeyValuePair<string, string>[3]
                {
                    new KeyValuePair<string, string>("Obrotro-TransactionId", activity.TransactionId()),
                    new KeyValuePair<string, string>("traceparent", activity.Id),
                    new KeyValuePair<string, string>("tracestate", activity.TraceStateString)
                };
            }

            return new KeyValuePair<string, string>[2]
            {
                new KeyValuePair<string, string>("Obrotro-TransactionId", activity.TransactionId()),
                new KeyValuePair<string, string>("traceparent", activity.Id)
            };
        }

        public static ActivityContext CreateActivityContext(this Headers headers)
        {
            // The adapter lets the factory read values without knowing the concrete header type.
            return ActivityContextFactory.Create(headers, HttpHeadersTryGetValues);
        }

        public static void SetTransactionIdFromHeader(this Activity activity, Headers headers)
        {
            activity.SetTransactionIdFromHeader(headers, HttpHeadersTryGetValues);
        }

        /// <summary>
        /// TryGetValues returns false when the header is absent, which the callers use to skip
        /// missing headers.
        /// </summary>
        private static bool HttpHeadersTryGetValues(Headers httpHeaders, string name, out IEnumerable<string> values)
        {
            return httpHeaders.TryGetValues(name, out values);
        }

        public static Activity AddHttpTags(this Activity activity, HttpRequest request)
        {
            // When sampling has not requested all data, tags are skipped and the activity is
            // returned unchanged.
            if (activity == null || !activity.IsAllDataRequested)
            {
                return activity;
            }

            Uri url = request.Url;
            // For a URL on port 8080 the host tag reads "host:8080"; on the scheme's default port
            // it is just "host".
            if (url.IsDefaultPort)
            {
                activity.SetTag("http.host", url.Host);
            }
            else
            {
                activity.SetTag("http.host", url.Host + ":" + url.Port.ToString());
            }

            activity.SetTag("http.method", request.HttpMethod);

            if (!string.IsNullOrEmpty(request.UserAgent))
            {
                activity.SetTag("http.user_agent", request.UserAgent);
            }

            activity.SetTag("http.url", request.Url.ToString());
            // Both tags get the same address, and neither is set when the address is null.
            if (request.UserHostAddress != null)
            {
                activity
                    .SetTag("CallerIP", request.UserHostAddress)
                    .SetTag("net.peer.ip", request.UserHostAddress);
            }

            activity.SetTag("http.scheme", url.Scheme);
            // The invariant culture keeps the digits the same whatever the server culture is.
            activity.SetTag("http.request_content_length", request.ContentLength.ToString(CultureInfo.InvariantCulture));

            // Handle X-Forwarded-For if set Client ip address to the 1st entry in the headers
            string xForwardedFor = request.Headers["X-Forwarded-For"];
            if (xForwardedFor != null)
            {
                // For "a, b" only "a" is kept. The entry is not trimmed, so a leading space in the
                // header stays in the tag.
                int commaIndex = xForwardedFor.IndexOf(',');
                if (commaIndex == (-1))
                {
                    activity.SetTag("http.client_ip", xForwardedFor);
                }
                else
                {
                    activity.SetTag("http.client_ip", xForwardedFor.Substring(0, commaIndex));
                }
            }

            return activity;
        }
    }
}
