/*
 * Two debug-only hooks with empty bodies; Conditional("DEBUG") removes their call sites from
 * builds compiled without the DEBUG symbol.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using System.Diagnostics;

namespace Obrotro.Fma.Sdk.Dal
{
    internal static class TestHooks
    {
        [Conditional("DEBUG")]
        internal static void FakeSqlError(DalContext dalContext, IFmaLog log)
        {
        }

        [Conditional("DEBUG")]
        internal static void TraceRetryDelay(IFmaLog log, string text)
        {
        }
    }
}
