namespace Obrotro.Sdk.Proxy.Base
{
    /// <summary>
    /// Trace utility class to log the entry and the exit of a method
    /// </summary>
    internal class ProfileTracer : System.IDisposable
    {
        readonly private string _msg;

        /// <summary>
        /// Constructor which takes a message to log
        /// </summary>
        /// <param name="msg">Message to log</param>
        public ProfileTracer(string msg)
        {
            _msg = msg;
            LocalTrace.Instance.TraceEntryExit(_msg + " : Entry");
        }

        protected virtual void Dispose(bool disposing)
        {
             //dispose managed resources
            if (disposing)
            {
                // Exit is traced only on explicit Dispose; a finalizer run writes nothing, so an
                // undisposed tracer leaves an entry line with no exit.
                LocalTrace.Instance.TraceEntryExit(_msg + " : Exit");
            }
         }


        ~ProfileTracer()
        {
            Dispose(false);
        }

        /// <see cref="System.IDisposable.Dispose"/>
        public void Dispose()
        {
            Dispose(true);
            // Skips the finalizer once the exit line has been written.
            System.GC.SuppressFinalize(this);
        }
    }
}
