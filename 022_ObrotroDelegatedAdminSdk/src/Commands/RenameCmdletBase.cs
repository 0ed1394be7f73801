using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    /// <summary>
    /// A base class for Rename-cmdlets in Delegated Admin cmdlets.
    /// </summary>
    public abstract class RenameCmdletBase<TObject> : BaseCmdletBase
        where TObject : class
    {
        /// <summary>
        /// Gets or sets the PassThru value.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        protected delegate ReturnRecord ProxySetMethod(out TObject[] modifiedObjects,
            SdkObjectReference[] refs, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId);

        protected ProxySetMethod ProxyCall
        {
            get;
            set;
        }

        /// <summary>
        /// Wrapper to call the respective method on WCF proxy. Should be overriden if the
        /// Set command needs directly to call other functions than Set
        /// </summary>
        protected virtual ReturnRecord MakeProxyCall(
                out TObject[] modifiedObjects,
                SdkObjectReference[] refs,
                Dictionary<string, object> values,
                object notUsedJustPassNull,
                bool passThru,
                Guid? loggingId)
        {
            return ProxyCall(out modifiedObjects, refs, values, notUsedJustPassNull, passThru, loggingId);
        }


        /// <summary>
        /// The process block.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // The ByName set must declare the current name at position 1 and the new name at
            // position 2. The new name is read for every parameter set, so all sets must define
            // that position-2 property.
            var nameProperty = FindPropertyByParameterSet("ByName", 1);
            var newNameProperty = FindPropertyByParameterSet("ByName", 2);
            // The indexer throws if the new-name parameter was not bound.
            object newName = MyInvocation.BoundParameters[newNameProperty.Name];

            // Find the property with the Name attribute and get its value
            SdkObjectReference objectRef;
            // Parameter set names are matched without regard to case, as in
            // FindPropertyByParameterSet. Any set other than ByName or ById falls through to
            // InputObject.
            if (ParameterSetName.Equals("ByName", StringComparison.OrdinalIgnoreCase))
            {
                var name = MyInvocation.BoundParameters[nameProperty.Name];
                objectRef = new SdkObjectReference { Name = (string)name };
            }
            else if (ParameterSetName.Equals("ById", StringComparison.OrdinalIgnoreCase))
            {
                var idProperty = FindPropertyByParameterSet("ById", 1);
                var id = MyInvocation.BoundParameters[idProperty.Name];
                objectRef = new SdkObjectReference { UniqueId = id };
            }
            else
            {
                var value = MyInvocation.BoundParameters["InputObject"];
                objectRef = CreateSdkObjectReference(value);
            }

            TObject[] modifiedObjects;
            // Renaming sends only the name property, keyed by the ByName position-1 property name,
            // whichever set identified the object.
            var retVal = MakeProxyCall(out modifiedObjects, new[] { objectRef },
                new Dictionary<string, object> { { nameProperty.Name, newName } }, null, PassThru, LoggingId);

            // do we have something to output?
            if (retVal.IsSuccess && PassThru && modifiedObjects != null)
            {
                WriteObject(modifiedObjects, true);
            }

            return retVal;
        }
    }
}
