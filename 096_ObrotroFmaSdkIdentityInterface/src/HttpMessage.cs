/*
 * Carries a request's URI, method and headers, with each header name paired with a sequence of
 * values.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class HttpMessage
    {
        public Uri RequestUri { get; set; }
        public HttpMethod RequestMethod { get; set; }
        public IEnumerable<KeyValuePair<string, IEnumerable<string>>> Headers { get; set; }
    }
}
