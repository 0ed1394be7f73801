// Stand-in for System.Web.HttpRequest of the .NET Framework, which .NET 10 does not ship. Only the
// members 056's AddHttpTags reads are here; the request is described by whoever builds it.
using System;
using System.Collections.Specialized;

namespace System.Web
{
    public class HttpRequest
    {
        public HttpRequest(string httpMethod, Uri url)
        {
            HttpMethod = httpMethod;
            Url = url;
        }

        public Uri Url { get; }

        public string HttpMethod { get; }

        public string UserAgent { get; set; }

        public string UserHostAddress { get; set; }

        public int ContentLength { get; set; }

        public NameValueCollection Headers { get; } = new NameValueCollection();
    }
}
