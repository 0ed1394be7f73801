using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Management.Automation;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    /// <summary>
    /// A base class for New-cmdlets in Delegated Admin cmdlets.
    /// </summary>
    public abstract class NewCmdletBase<TObject> : BaseCmdletBase
        where TObject: class
    {
        /// <summary>
        /// Signature of the proxy New method. The third argument is always passed as null by this
        /// class.
        /// </summary>
        protected delegate ReturnRecord ProxyNewMethod(out TObject newObject, 
            Dictionary<string, object> values, object notUsedJustPassNull, Guid? loggingId);

        protected ProxyNewMethod ProxyCall
        {
            get;
            set;
        }

        /// <summary>
        /// Wrapper to call the respective method on WCF proxy. Should be overriden if the
        /// New command needs directly call other functions than New
        /// </summary>
        protected virtual ReturnRecord MakeProxyCall(  
                out TObject newObject, 
                Dictionary<string, object> values,
                object notUsedJustPassNull,
                Guid? loggingId)
        {
            return ProxyCall(out newObject, values, notUsedJustPassNull, loggingId);
        }

        /// <summary>
        /// Creates one object per pipeline record with no batching, and writes it only on success.
        /// The failed record is returned to the base class to handle.
        /// </summary>
        protected override ReturnRecord Process()
        {
            TObject newObject;
            var retVal = MakeProxyCall(out newObject, CollectParameters(), null, LoggingId);

            if (retVal.IsSuccess)
            {
                WriteObject(newObject);
            }

            return retVal;
        }
    }
}
