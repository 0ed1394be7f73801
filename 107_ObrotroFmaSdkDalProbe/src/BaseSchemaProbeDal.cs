/*
 * Base for schema probe data access: the constructor picks a log (or a null log), picks a context
 * (or a shared default), names an unnamed connection, then builds a transaction provider from
 * them. Derived classes use the provider, trace helpers and version flag, and call StopTxProvider
 * to release the provider.
 */
#region Using Directives
using System;

using Obrotro.Fma.Sdk.Utilities.Logging;
#endregion

namespace Obrotro.Fma.Sdk.Dal.Probe
{
    /// <summary>
    /// Base class for schema probe data access classes.
    /// </summary>
    public abstract class BaseSchemaProbeDal
    {
        #region Properties
        private protected DalContext DalContext { get; }
        #endregion
        #region Static Fields And Constants
        /// <summary>
        /// One instance, shared by every probe built without a context.
        /// </summary>
        private static readonly DalContext DefaultDalContext = new DalContext(null, false);
        #endregion

        /// <summary>
        /// SchemaProbe class's support version
        /// </summary>
        internal int ProbeSupportVersion { get; set; }

        /// <summary>
        /// True only from version 2 upward; at 0 or 1 it is false.
        /// </summary>
        private protected bool ExtendedUpdatePackageSupport => ProbeSupportVersion > 1;

        /// <summary>
        /// Transaction provider used by the probe.
        /// </summary>
        private protected ICdsTxProvider TxProvider { get; private set; }

        private IFmaLog Log { get; }

        private protected BaseSchemaProbeDal(DalContext dalContext, DalConnection dalConnection, string spNamePrefix, IFmaLog log)
        {
            this.Log = log ?? FmaNullLog.Instance;

            if (dalContext == null)
            {
                this.Log.TraceMsg("BaseSchemaProbeDal: Warning: using default shared context");
                dalContext = BaseSchemaProbeDal.DefaultDalContext;
            }

            this.DalContext = dalContext;

            // This renames the caller's connection object, and a null connection throws here.
            if (string.IsNullOrEmpty(dalConnection.Name))
            {
                dalConnection.Name = "SchemaProbe";
            }

            // Runs last so the provider gets the already defaulted context.
            this.TxProvider = CdsTxProviderFactory.Create(dalContext, dalConnection, spNamePrefix, log);
        }
        #region Private Methods

        private protected void StopTxProvider()
        {
            // Clearing the property before disposing means a second call finds null and disposes
            // nothing.
            var disposable = (IDisposable)this.TxProvider;
            this.TxProvider = null;
            disposable?.Dispose();
        }

        private protected void TraceEntryExit(string traceMessage, params object[] args)
        {
            this.Log.TraceEntryExit(traceMessage, args);
        }

        private protected void TraceMsg(string traceMessage, params object[] args)
        {
            this.Log.TraceMsg(traceMessage, args);
        }

        private protected void TraceErr(string traceMessage, params object[] args)
        {
            // Errors go through the same trace channel, marked only by the prefix.
            this.Log.TraceMsg("ERROR: " + traceMessage, args);
        }
        #endregion
    }
}
