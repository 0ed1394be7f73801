using System;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.Fma.Sdk.ServiceCore.Common
{
    /// <summary>
    /// Lifetime of the data access layer objects, exposed as events.
    /// </summary>
    public interface ISqlSession
    {
        /// <summary>
        /// Gets a value that indicates whether we successfully started all datastore objects.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// This event is triggered when we are starting all the datastore objects.
        /// </summary>
        event EventHandler<EventArgs> DalStarted;

        /// <summary>
        /// This event is triggered when we are stopping all the datastore objects.
        /// </summary>
        event EventHandler<DalStoppedEventArgs> DalStopped;

        /// <summary>
        /// This event is triggered when we need to stop periodical monitoring on each datastore objects.
        /// </summary>
        event EventHandler<EventArgs> DalHeartbeat;
    }

    /// <summary>
    /// Sent with DalStopped.
    /// </summary>
    public sealed class DalStoppedEventArgs : EventArgs
    {
        /// <summary>
        /// Records whether the stop is an abort rather than an orderly shutdown.
        /// </summary>
        public DalStoppedEventArgs(bool aborting)
        {
            this.Aborting = aborting;
        }

        public bool Aborting { get; private set; }
    }

    /// <summary>
    /// Runs data layer work and reports SQL errors through a ReturnRecord instead of throwing.
    /// </summary>
    public interface ISqlOperations
    {
        /// <summary>
        /// Invokes a data service layer (DAL) operation, handling any sql communications errors.
        /// </summary>
        /// <typeparam name="T">The return type of the operation.</typeparam>
        /// <param name="returnRecord">Common record of the error code and message in the event of problems.</param>
        /// <param name="operation">The operation to perform.</param>
        /// <param name="fallback">Value to use in the event of a handled error.</param>
        /// <returns>The result of the operation, if successful.  Otherwise, <paramref name="fallback"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021: AvoidOutParameters", Justification = "Optional failure handling scales not to return fail code")]
        T InvokeDalWithErrorHandling<T>(out ReturnRecord returnRecord, Func<T> operation, T fallback);

        /// <summary>
        /// Same as InvokeDalWithErrorHandling but for operations with no result, so no fallback
        /// value is needed.
        /// </summary>
        void InvokeDalWithErrorHandlingVoid(out ReturnRecord returnRecord, Action operation);
    }
}
