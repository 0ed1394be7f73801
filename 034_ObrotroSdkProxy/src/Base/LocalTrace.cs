/*
 * Gives the assembly one shared Trace, created once from the nested module type whose attribute
 * names the tracing module. The two helpers send text to it either as an error or as a plain
 * message.
 */
using Obrotro.Xaxd.Cdf.Net;

namespace Obrotro.Sdk.Proxy.Base
{
    internal static class LocalTrace
    {
        [TracingModule("SdkProxySnapin", "9B676378-F869-4986-803F-B00BF7BFEB83")]
        private sealed class LocalTraceModule : TraceModule { }

        private readonly static Trace TraceInstance = new Trace(typeof(LocalTraceModule));
        public static Trace Instance => TraceInstance;

        public static void TraceError(string s)
        {
            TraceInstance.TraceErr(s);
        }

        public static void TraceInformation(string s)
        {
            TraceInstance.TraceMsg(s);
        }
    }
}
