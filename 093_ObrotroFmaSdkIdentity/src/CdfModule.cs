/*
 * Declares an empty TraceModule subclass, tagged with a tracing name and GUID.
 */
using Obrotro.Xaxd.Cdf.Net;

namespace Obrotro.Fma.Sdk.Identity
{
    [TracingModule("FmaIdentity",
        "9abf3df6-ceb3-435d-824a-291a510d49eb")]
    public class CdfModule : TraceModule
    {
    }
}
