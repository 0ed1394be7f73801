using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>Cmdlet wrapper that implements a very specific style of renaming from having the new name a required named parameter.</summary>
    public abstract class RenameCmdletBase<TObject> : BaseCmdletBase where TObject : class
    {
        /// <summary>Declaration of the proxy creation method.</summary>
        /// <param name="modifiedObjects">Objects modified.</param>
        /// <param name="refs">Object being manipulated.</param>
        /// <param name="values">Values for the object.</param>
        /// <param name="notUsedJustPassNull">not used, pass null.</param>
        /// <param name="passThru">Return the object modified.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>ReturnRecord.</returns>
        /// <Remarks>Unfortunately we couldn't do a generative abstraction on traits (an interface) protocols because the API's
        /// are not the same.</Remarks>
        protected delegate ReturnRecord ProxySetMethod(
            out TObject[] modifiedObjects,
            SdkObjectReference[] refs,
            Dictionary<string, object> values,
            object notUsedJustPassNull,
            bool passThru,
            Guid? loggingId);

        /// <summary>Gets or sets the PassThru parameter.</summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>Gets or sets the proxy call.</summary>
        protected ProxySetMethod ProxyCall { get; set; }

        /// <summary>Processes this instance.</summary>
        /// <returns>A ReturnRecord.</returns>
        protected override ReturnRecord Process()
        {
            // Relies on the ByName set declaring the current name at position 1 and the new name
            // at position 2; if either is missing, the Name access below throws a null reference
            // exception.
            var nameParameter = this.FindPropertyByParameterSet("ByName", 1);
            var newVarNameParameter = this.FindPropertyByParameterSet("ByName", 2);
            // The new name must be bound in every parameter set, or the indexer throws a
            // key-not-found exception.
            var newVarName = this.MyInvocation.BoundParameters[newVarNameParameter.Name];

            SdkObjectReference reference;

            // Set names are compared case-insensitively; any other set is treated as the
            // piped-object form.
            if (this.ParameterSetName.Equals("ByName", StringComparison.OrdinalIgnoreCase))
            {
                var name = this.MyInvocation.BoundParameters[nameParameter.Name];
                // The cast fails if the bound value is not a string.
                reference = new SdkObjectReference() { Name = (string)name };
            }
            else if (this.ParameterSetName.Equals("ById", StringComparison.OrdinalIgnoreCase))
            {
                var idParameter = this.FindPropertyByParameterSet("ById", 1);
                var id = this.MyInvocation.BoundParameters[idParameter.Name];
                // The id value is passed through as bound, without conversion.
                reference = new SdkObjectReference() { UniqueId = id };
            }
            else
            {
                // Unlike the set and remove bases, this expects a single object rather than an
                // array.
                var value = this.MyInvocation.BoundParameters["InputObject"];
                reference = this.CreateSdkObjectReference(value);
            }

            TObject[] objectsUpdated;

            // The new value is keyed by the name parameter's own name, so the service reads it as
            // a change to that property, for example Name = "NewGroup".
            var result = this.MakeProxyCall(out objectsUpdated, new[] { reference }, new Dictionary<string, object>() { { nameParameter.Name, newVarName } }, null, this.PassThru, this.LoggingId);
            if (result.IsSuccess && this.PassThru && objectsUpdated != null)
            {
                foreach (var objectUpdated in objectsUpdated)
                {
                    this.WriteObject(objectUpdated);
                }
            }

            return result;
        }

        /// <summary>Calls the proxy method.</summary>
        /// <param name="modifiedObjects">Objects modified.</param>
        /// <param name="refs">Object being manipulated.</param>
        /// <param name="values">Values for the object.</param>
        /// <param name="notUsedJustPassNull">not used, pass null.</param>
        /// <param name="passThru">Return the object modified.</param>
        /// <param name="loggingId">Correlates logging events to this cmdlet instance.</param>
        /// <returns>The ReturnRecord generated.</returns>
        protected virtual ReturnRecord MakeProxyCall(out TObject[] modifiedObjects, SdkObjectReference[] refs, Dictionary<string, object> values, object notUsedJustPassNull, bool passThru, Guid? loggingId)
        {
            return this.ProxyCall(out modifiedObjects, refs, values, notUsedJustPassNull, passThru, loggingId);
        }
    }
}
