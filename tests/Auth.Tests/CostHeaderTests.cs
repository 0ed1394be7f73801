/*
 * These tests check that a WCF client endpoint with RateLimitingHeaderEndpointBehavior copies a
 * numeric cost header from each reply into ObrotroCost.ThreadCost, and that the stored cost is
 * capped. A loopback HttpListener plays the service and answers each call with one fixed SOAP
 * reply, with or without the header. Call starts the server task before it sends, so a context is
 * waiting. It then closes the channel and factory and waits for the server before reading the
 * cost. All three calls in the first test reuse one listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using Obrotro.Xaxd.RateLimiting.Core;
using Obrotro.Xaxd.RateLimiting.Wcf;
using Xunit;

namespace Auth.Tests
{
    [ServiceContract]
    public interface IPing
    {
        [OperationContract]
        string Ping();
    }

    public class CostHeaderTests
    {
        /// <summary>
        /// Binding port 0 lets the OS pick an unused loopback port. The listener is stopped at
        /// once, so the number is only free when it is read; the test's HttpListener then takes it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Answers one SOAP call with the given cost header (none when null).</summary>
        private static Task Serve(HttpListener http, string cost)
        {
            return Task.Run(async () =>
            {
                var context = await http.GetContextAsync();
                // The envelope answers IPing.Ping under the tempuri.org namespace that WCF uses
                // for a contract with no namespace, so the client's Ping returns "pong".
                var body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" +
                    "<PingResponse xmlns=\"http://tempuri.org/\"><PingResult>pong</PingResult></PingResponse></s:Body></s:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                // A null cost sends no header at all, which is different from sending an empty
                // one.
                if (cost != null)
                {
                    context.Response.Headers.Add("Obrotro-Api-Cost", cost);
                }
                context.Response.ContentLength64 = body.Length;
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            });
        }

        private static long? Call(string prefix, HttpListener http, string cost)
        {
            var server = Serve(http, cost);
            var factory = new ChannelFactory<IPing>(new BasicHttpBinding(), new EndpointAddress(prefix + "ping"));
            factory.Endpoint.EndpointBehaviors.Add(RateLimitingHeaderEndpointBehavior.Instance);
            var channel = factory.CreateChannel();
            Assert.Equal("pong", channel.Ping());
            ((IClientChannel)channel).Close();
            factory.Close();
            // Waiting here rethrows any server-side failure and makes sure this context is
            // finished before the next Call reuses the same listener.
            server.Wait();
            return ObrotroCost.ThreadCost;
        }

        [Fact]
        public void CostHeaderOfReplyIsReadIntoObrotroCost()
        {
            // HttpListener prefixes must end with "/", and the ping address is built by appending
            // to this prefix.
            var prefix = $"http://127.0.0.1:{FreePort()}/";
            using var http = new HttpListener();
            http.Prefixes.Add(prefix);
            http.Start();

            Assert.Equal(2500L, Call(prefix, http, "2500"));
            // No header or a non-numeric one keeps the last cost.
            Assert.Equal(2500L, Call(prefix, http, null));
            Assert.Equal(2500L, Call(prefix, http, "cheap"));
        }

        [Fact]
        public void ObrotroCostIsCapped()
        {
            // Both long.MaxValue and -1 read back as 1L << 45 (35,184,372,088,832), so values
            // above the cap and negative values both end at the cap.
            ObrotroCost.ThreadCost = long.MaxValue;
            Assert.Equal(1L << 45, ObrotroCost.ThreadCost);
            ObrotroCost.ThreadCost = -1;
            Assert.Equal(1L << 45, ObrotroCost.ThreadCost);
        }
    }
}
