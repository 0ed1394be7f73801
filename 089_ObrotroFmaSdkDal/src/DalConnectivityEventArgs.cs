/*
 * Immutable event data for a change in database connectivity: when it happened, the new and
 * previous connectivity states, and the exception that came with the change.
 */
using System;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalConnectivityEventArgs : EventArgs
    {
        internal DalConnectivityEventArgs(DateTime eventTime, DalConnectivity connectivity,
            DalConnectivity previousConnectivity, Exception ex)
        {
            Time = eventTime;
            Connectivity = connectivity;
            PreviousConnectivity = previousConnectivity;
            Exception = ex;
        }

        public DateTime Time { get; }
        public DalConnectivity Connectivity { get; }
        public DalConnectivity PreviousConnectivity { get; }
        public Exception Exception { get; }
    }
}
