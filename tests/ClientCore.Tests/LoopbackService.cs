/*
 * The constructor takes a free port, starts an HttpListener on it and starts a background thread
 * running Serve. Serve handles one request at a time: it records the request in Requests, takes
 * the operation from the SOAPAction header, and answers with the body Reply registered for it, or
 * with a SOAP fault. Tests may call Reply at any time, because the replies map is shared with the
 * serving thread. Dispose closes the listener, which ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ClientCore.Tests
{
    /// <summary>
    /// Test double of a controller service on a free loopback port: answers each SOAP 1.1 call with
    /// the reply body the test registered for its action, and keeps the requests it received.
    /// </summary>
    internal sealed class LoopbackService : IDisposable
    {
        public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>
        /// Pass this as Reply's record argument for a successful ReturnRecord. Its "a:" prefix is
        /// declared on the Result element that Reply builds around it.
        /// </summary>
        public const string SuccessRecord =
            "<a:ReturnType>Obrotro.Fma.Sdk.ServiceCore.ReturnCode</a:ReturnType><a:ReturnValue>Success</a:ReturnValue>";

        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by bare operation name. The test thread writes it and the serving thread reads it,
        /// hence the concurrent dictionary.
        /// </summary>
        private readonly ConcurrentDictionary<string, string> replies = new ConcurrentDictionary<string, string>();
        private readonly Thread thread;

        public LoopbackService()
        {
            // Binding to port 0 lets the operating system choose a free port. The probe is stopped
            // before HttpListener binds that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            this.Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener requires each prefix to end in '/'.
            this.listener.Prefixes.Add($"http://127.0.0.1:{this.Port}/");
            this.listener.Start();
            // A background thread does not keep the test process alive after the tests finish.
            this.thread = new Thread(this.Serve) { IsBackground = true };
            this.thread.Start();
        }

        public int Port { get; }

        public string Address => "127.0.0.1:" + this.Port;

        /// <summary>
        /// A BlockingCollection lets a test Take the next request and wait until the service has
        /// received it.
        /// </summary>
        public BlockingCollection<Request> Requests { get; } = new BlockingCollection<Request>();

        /// <summary>
        /// Answers operation <paramref name="operation"/> (the "Xxx" of action ".../Xxx") with a
        /// XxxResponse element holding XxxResult (a ReturnRecord of <paramref name="record"/>)
        /// followed by <paramref name="outParameters"/>.
        /// </summary>
        public void Reply(string operation, string record, string outParameters = "")
        {
            this.replies[operation] =
                $"<{operation}Response xmlns=\"http://tempuri.org/\">" +
                $"<{operation}Result xmlns:a=\"http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore\">{record}</{operation}Result>" +
                $"{outParameters}</{operation}Response>";
        }

        private void Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives. After Dispose closes the
                    // listener, it throws, and returning here ends the thread.
                    context = this.listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                // SOAP 1.1 sends the action as a quoted header value, so the quotes are trimmed. A
                // missing header becomes an empty action.
                string action = context.Request.Headers["SOAPAction"]?.Trim('"') ?? string.Empty;
                this.Requests.Add(new Request(context.Request.Url.AbsolutePath, context.Request.ContentType, action, XDocument.Parse(body)));
                // The operation is the text after the last '/', so ".../IService/GetZone" gives
                // "GetZone". With no '/' at all, LastIndexOf returns -1 and the whole action is
                // used.
                string operation = action.Substring(action.LastIndexOf('/') + 1);
                var reply = this.replies.TryGetValue(operation, out var replyBody)
                    ? $"<s:Envelope xmlns:s=\"{Soap}\"><s:Body>{replyBody}</s:Body></s:Envelope>"
                    : $"<s:Envelope xmlns:s=\"{Soap}\"><s:Body><s:Fault><faultcode>s:Client</faultcode><faultstring>no reply for {operation}</faultstring></s:Fault></s:Body></s:Envelope>";
                var bytes = Encoding.UTF8.GetBytes(reply);
                // replyBody is null only when no reply was registered. SOAP 1.1 carries faults
                // with HTTP status 500.
                context.Response.StatusCode = replyBody == null ? 500 : 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose() => this.listener.Close();

        internal sealed record Request(string Path, string ContentType, string SoapAction, XDocument Envelope);
    }
}
