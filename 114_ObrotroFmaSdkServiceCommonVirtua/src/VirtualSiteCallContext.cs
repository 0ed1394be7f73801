using System;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSite
{
    /// <summary>
    /// Helper object to manage the virtual site context setting semantics, with propert cleanup upon dispose.
    /// </summary>
    /// <typeparam name="T">VirtualSiteContext</typeparam>
    public sealed class VirtualSiteCallContext<T> : IDisposable where T: VirtualSiteContext
    {
        /// <summary>
        /// Volatile only makes the flag's latest value visible across threads; two concurrent
        /// Dispose calls can both get past the check.
        /// </summary>
        private volatile bool _disposed;

        /// <summary>
        /// Intializes a new instance of the VirtualSiteCallContext class.
        /// </summary>
        /// <param name="vsc">the virtual site context object</param>
        public VirtualSiteCallContext(T vsc)
        {
            this.Current = vsc;
            // Throws when this async flow already holds a context or vsc is disposed, so a second
            // call context cannot be created until the first is disposed.
            VirtualSiteContext.Current = vsc;
        }

        /// <summary>
        /// Gets the instance of the VirtualSiteContext object
        /// </summary>
        public T Current { get; private set; }

        /// <summary>
        /// Helper implicit conversion operator for the VirtualSiteContext instance
        /// </summary>
        /// <param name="vscc">VirtualSiteCallContext</param>
        public static implicit operator T(VirtualSiteCallContext<T> vscc)
        {
            return vscc.Current;
        }

        /// <summary>
        /// Helper implicit conversion operator for the VirtualSiteContext id
        /// </summary>
        /// <param name="vscc">VirtualSiteCallContext</param>
        public static implicit operator Guid(VirtualSiteCallContext<T> vscc)
        {
            return vscc.Current.VirtualSiteId;
        }
        /// <summary>
        /// Implements the dispose pattern for the VirtualSiteCallContext
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // The getter throws when the slot is empty, and _disposed stays false on any throw
                // here, so a later Dispose repeats the check.
                var vsc = (T)VirtualSiteContext.Current;
                // This is a reference comparison: another context installed in this flow makes
                // Dispose throw instead of clearing the slot.
                if (vsc != this.Current)
                {
                    throw new VirtualSiteContextChangedException("VirtualSiteCallContext.Dispose(): Context changed: expected: {0}, actual: {1}", this.Current, vsc);
                }
                // Only the slot is cleared; the wrapped context is not disposed here.
                VirtualSiteContext.Current = null;
            }

            _disposed = true;
        }
    }
}
