/*
 * Acts as an HttpMessageHandler that records each outgoing request in arrival order and answers it
 * synchronously from a caller-supplied function. Without a function, every request gets 200 with
 * the body "true".
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CloudClients.Tests
{
    /// <summary>An in-process handler: keeps each request and answers with the given function.</summary>
    public sealed class Recorder : HttpMessageHandler
    {
        private readonly Func<HttpRequestMessage, HttpResponseMessage> _answer;

        public Recorder(Func<HttpRequestMessage, HttpResponseMessage> answer = null) => _answer = answer ?? (_ => Reply(HttpStatusCode.OK, "true"));

        public List<HttpRequestMessage> Requests { get; } = new List<HttpRequestMessage>();

        /// <summary>
        /// When no JSON is given, Content stays null, so the reply carries only a status.
        /// </summary>
        public static HttpResponseMessage Reply(HttpStatusCode status, string json = null) =>
            new HttpResponseMessage(status) { Content = json == null ? null : new StringContent(json) };

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Requests.Add(request);
            return Task.FromResult(_answer(request));
        }
    }
}
