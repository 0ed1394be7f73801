using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>Cmdlet wrapper with common behavior for actions that manipulate a single object.</summary>
    public abstract class NewCmdletBase<TObject> : BaseCmdletBase where TObject : class
    {
        /// <summary>Declaration of the proxy creation method.</summary>
        /// <param name="newObject">The new object to create.</param>
        /// <param name="values">Values for the object.</param>
        /// <param name="notUsedJustPassNull">not used, pass null.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>The created object.</returns>
        /// <Remarks>Unfortunately we couldn't do a generative abstraction on traits (an interface) protocols because the API's
        /// are not the same.</Remarks>
        protected delegate ReturnRecord ProxyNewMethod(out TObject newObject, Dictionary<string, object> values, object notUsedJustPassNull, Guid? loggingId);

        /// <summary>Gets or sets the proxy call.</summary>
        protected ProxyNewMethod ProxyCall { get; set; }

        /// <summary>Processes this instance.</summary>
        /// <returns>A ReturnRecord.</returns>
        protected override ReturnRecord Process()
        {
            // Unlike the set and remove bases, this sends one call for each pipeline record, with
            // no batching.
            TObject newObject;
            // Parameters are gathered again for each record, so pipeline-bound values change
            // between calls.
            var result = this.MakeProxyCall(out newObject, this.CollectParameters(), null, this.LoggingId);
            if (result.IsSuccess)
            {
                // On failure nothing is written and the failed record is returned for the caller
                // to report; newObject is not read then.
                this.WriteObject(newObject);
            }

            return result;
        }

        /// <summary>Calls the proxy method.</summary>
        /// <param name="newObject">The new object to create.</param>
        /// <param name="values">Values for the object.</param>
        /// <param name="notUsedJustPassNull">not used, pass null.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>The ReturnRecord generated.</returns>
        protected virtual ReturnRecord MakeProxyCall(out TObject newObject, Dictionary<string, object> values, object notUsedJustPassNull, Guid? loggingId)
        {
            return this.ProxyCall(out newObject, values, notUsedJustPassNull, loggingId);
        }
    }
}
