using System;
using System.Management.Automation;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.Commands
{
    /// <summary>
    /// Defines the base behavior for PowerShell commands that rename objects
    /// </summary>
    public abstract class RenameCmdletBase<TObject> : BaseCmdletBase
                                                      where TObject : class
    {
        #region Properties

        /// <summary>
        /// This property defines whether to return the renamed object
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Represents the web service method that will be invoked
        /// </summary>
        protected virtual ReturnRecord MakeProxyCall(out TObject[] modifiedObjects, SdkObjectReference[] refs, Dictionary<string, object> values, bool passThru, Guid? loggingId)
        {
            return ProxyCall(out modifiedObjects, refs, values, passThru, loggingId);
        }

        /// <summary>
        /// A delegate that defines a method signature for making a proxy call
        /// </summary>
        protected delegate ReturnRecord ProxySetMethod(out TObject[] modifiedObjects, SdkObjectReference[] refs, Dictionary<string, object> values, bool passThru, Guid? loggingId);

        /// <summary>
        /// Provides the WCF proxy set method that will be executed to set the appropriate objects
        /// </summary>
        protected ProxySetMethod ProxyCall { get; set; } 
        #endregion

        /// <summary>
        /// This method processes all input 
        /// </summary>
        protected override ReturnRecord Process()
        {
            // We need to determine which parameters are being used for the rename
            PropertyInfo nameProperty = FindPropertyByParameterSet(PowerShellConstants.ParameterSetNames.ByName, PowerShellConstants.Positions.First);
            // The new-name property is looked up in the ByName set at the second position, so
            // every derived cmdlet must declare its new-name parameter there even when another set
            // is in use.
            PropertyInfo newNameProperty = FindPropertyByParameterSet(PowerShellConstants.ParameterSetNames.ByName, PowerShellConstants.Positions.Second);
            // Indexing BoundParameters throws if the new name was not bound, which parameter
            // binding prevents only while it stays mandatory in every set.
            object newNameObject = MyInvocation.BoundParameters[newNameProperty.Name];
            SdkObjectReference objectToModify;
            ReturnRecord returnRecord;
            TObject[] modifiedObjects;

            // Parameter set names are matched ignoring case; any set other than ByName or ById
            // falls through to the input-object branch.
            if(ParameterSetName.Equals(PowerShellConstants.ParameterSetNames.ByName, StringComparison.OrdinalIgnoreCase))
            {
                object identifier = MyInvocation.BoundParameters[nameProperty.Name];
                // The cast assumes the first ByName parameter is a single string; an array-typed
                // parameter there would fail at run time.
                objectToModify = new SdkObjectReference() { Name = (string)identifier };
            }
            else if(ParameterSetName.Equals(PowerShellConstants.ParameterSetNames.ById, StringComparison.OrdinalIgnoreCase))
            {
                PropertyInfo idProperty = FindPropertyByParameterSet(PowerShellConstants.ParameterSetNames.ById, PowerShellConstants.Positions.First);
                object identifier = MyInvocation.BoundParameters[idProperty.Name];
                // The identifier is passed through untyped, so the service receives whatever type
                // the derived cmdlet declared for its id.
                objectToModify = new SdkObjectReference() { UniqueId = identifier };
            }
            else
            {
                object inputObject = MyInvocation.BoundParameters[ParameterConstants.InputObjectParameterName];
                objectToModify = CreateSdkObjectReference(inputObject);
            }
            // The change is keyed by the first ByName property's name, so for Name and NewName the
            // service is asked to set Name to the NewName value.
            returnRecord = MakeProxyCall(
                out modifiedObjects,
                new[] { objectToModify },
                new Dictionary<string, object>
                {
                    {
                        nameProperty.Name,
                        newNameObject
                    }
                },
                PassThru,
                LoggingId);
            // Results are written only when the call succeeded, PassThru was given and objects
            // came back; otherwise nothing reaches the pipeline.
            if(returnRecord.IsSuccess && PassThru && modifiedObjects != null)
            {
                foreach(TObject obj in modifiedObjects)
                {
                    WriteObject(obj);
                }
            }
            // A failed record is returned rather than thrown, leaving its handling to the base
            // class.
            return returnRecord; 
        }
    }
}
