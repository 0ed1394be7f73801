namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// Traces entry to a method when created and exit from it when disposed (use with a using block).
    /// </summary>
    internal sealed class MethodLogger : IDisposable
    {
        private readonly IFmaLog log;
        private readonly string methodName;

        public MethodLogger(IFmaLog log, string methodName)
        {
            this.log = log;
            this.methodName = methodName;
            this.log?.TraceEntryExit("-> {0} - Entry", methodName);
        }

        public void Dispose()
        {
            this.log?.TraceEntryExit("<- {0} - Exit", this.methodName);
        }
    }
}
