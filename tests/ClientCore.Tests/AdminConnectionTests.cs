/*
 * These tests check -AdminAddress parsing, the default binding and URL, and the SOAP headers of a
 * call, all through AdminConnection. Connect always targets the same endpoint path with a null
 * log. It sends bearer auth only when a token is given and otherwise no authentication. The
 * address tests only read the proxy's remote address, so they need no server. The call tests run
 * against a LoopbackService: Reply sets its canned answer, and Requests.Take returns the recorded
 * request so its path, content type, SOAPAction and envelope can be checked.
 */
using System;
using System.ServiceModel;
using System.Xml.Linq;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Xunit;

namespace ClientCore.Tests
{
    /// <summary>
    /// -AdminAddress parsing, the default binding and URL, and the SOAP headers of a call, through
    /// AdminConnection as the cmdlets use it. A loopback HttpListener plays the service.
    /// </summary>
    public class AdminConnectionTests
    {
        private const string Endpoint = "Obrotro/ClientCoreTest";

        /// <summary>
        /// The auth type follows the token argument: BearerToken when one is passed, None
        /// otherwise.
        /// </summary>
        private static AdminConnection<ICommonCmdlets> Connect(string adminAddress, string bearerToken = null, string traceParent = null, string traceState = null, string adminClientIP = null, string virtualSiteId = null)
        {
            return AdminConnection<ICommonCmdlets>.GetAdminConnection(
                adminAddress, Endpoint, null, bearerToken == null ? CmdletAuthType.None : CmdletAuthType.BearerToken, bearerToken,
                adminClientIP, traceParent, traceState, FmaNullLog.Instance, virtualSiteId, null, null);
        }

        /// <summary>
        /// A missing port defaults to 80, the scheme defaults to http, and an IPv6 literal keeps
        /// its brackets as the host.
        /// </summary>
        [Theory]
        [InlineData("ccserver:8080", "ccserver", 8080)]
        [InlineData("ccserver", "ccserver", 80)]
        [InlineData("[fd00::10]:8081", "[fd00::10]", 8081)]
        public void AdminAddress_GivesHostAndPort(string adminAddress, string host, int port)
        {
            var uri = ((IClientChannel)Connect(adminAddress).Proxy).RemoteAddress.Uri;

            Assert.Equal("http", uri.Scheme);
            Assert.Equal(host, uri.Host);
            Assert.Equal(port, uri.Port);
            Assert.Equal("/" + Endpoint, uri.AbsolutePath);
        }

        /// <summary>
        /// A non-numeric port, an empty port and a port that overflows all give InvalidPortNumber,
        /// and the message repeats the address as given.
        /// </summary>
        [Theory]
        [InlineData("ccserver:abc")]
        [InlineData("ccserver:")]
        [InlineData("ccserver:99999999999")]
        public void AdminAddress_BadPort_IsInvalidPortNumber(string adminAddress)
        {
            var ex = Assert.Throws<AdminConnectionException>(() => Connect(adminAddress));

            Assert.Equal(ReturnCode.InvalidPortNumber, ex.ErrorId);
            Assert.Contains(adminAddress, ex.Message);
        }

        [Fact]
        public void DefaultBinding_IsPlainSoap11OverHttp_AtAddressAndEndpoint()
        {
            using var service = new LoopbackService();
            service.Reply("GetServiceStatus", LoopbackService.SuccessRecord, "<status>OK</status>");
            var client = Connect(service.Address);

            var result = client.CallAndRetry(() => client.Proxy.GetServiceStatus(out var status, out _));
            var request = service.Requests.Take();

            Assert.Equal("/" + Endpoint, request.Path);
            Assert.StartsWith("text/xml", request.ContentType);
            // The SOAPAction is built from the tempuri.org namespace and the IManagementSdk
            // contract name.
            Assert.Equal("http://tempuri.org/IManagementSdk/GetServiceStatus", request.SoapAction);
            // The SOAP 1.1 envelope namespace, together with the text/xml content type above,
            // marks the call as plain SOAP 1.1.
            Assert.Equal("http://schemas.xmlsoap.org/soap/envelope/", request.Envelope.Root.Name.NamespaceName);
            Assert.True(result.IsSuccess);
        }

        [Fact]
        public void Call_SendsTokenTraceClientIpAndSiteHeaders()
        {
            using var service = new LoopbackService();
            service.Reply("GetServiceStatus", LoopbackService.SuccessRecord, "<status>OK</status>");
            var site = Guid.NewGuid().ToString();
            // The trace parent uses the W3C trace-context layout of version, trace id, parent id
            // and flags.
            var client = Connect(service.Address, "token-1234567890", "00-0af7651916cd43dd8448eb211c80319c-b7ad6b7169203331-01", "vendor=1", "10.1.2.3", site);

            client.CallAndRetry(() => client.Proxy.GetServiceStatus(out _, out _));
            var headers = service.Requests.Take().Envelope.Root.Element(LoopbackService.Soap + "Header");

            // Each value travels as its own SOAP header element, each in a different XML
            // namespace.
            Assert.Equal("token-1234567890", headers.Element(XName.Get("TrustBearerToken", "http://www.obrotro.com/fmaplatform/trust"))?.Value);
            Assert.Equal("00-0af7651916cd43dd8448eb211c80319c-b7ad6b7169203331-01", headers.Element(XName.Get("traceparent", "https://www.w3.org/TR/trace-context/"))?.Value);
            Assert.Equal("vendor=1", headers.Element(XName.Get("tracestate", "https://www.w3.org/TR/trace-context/"))?.Value);
            Assert.Equal("10.1.2.3", headers.Element(XName.Get("AdminClientIP", "http://obrotro.poshsdk.namespace/"))?.Value);
            Assert.Equal(site, headers.Element(XName.Get("VirtualSiteId", "http://www.obrotro.com/fmaplatform/VirtualSiteId"))?.Value);
        }

    }
}
