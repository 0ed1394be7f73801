using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    /// <summary>
    /// A base class for Delegated Admin cmdlets.
    /// </summary>
    public abstract class BaseCmdletBase : LoggingCmdletBase
    {

        #region Overrides
        /// <summary>
        /// The begin processing block.
        /// </summary>
        protected override void BeginProcessing()
        {
            // The proxy is registered after the base setup, so subclasses can rely on the base
            // state inside RegisterWcfProxy.
            base.BeginProcessing();

            RegisterWcfProxy();
        }

        #endregion

        #region Helper Functions
        /// <summary>
        /// Each concrete cmdlet must supply the WCF proxy it talks to.
        /// </summary>
        protected abstract void RegisterWcfProxy();

        /// <summary>
        /// Helper for getting a PropertyInfo when passed a parameter set name & position
        /// </summary>
        protected PropertyInfo FindPropertyByParameterSet(string name, int pos)
        {
            // Get the Name property & value for the PropertyName + its value
            return this.GetType().GetProperties().FirstOrDefault(
                prop => prop.GetCustomAttributes(typeof(ParameterAttribute), true)
                    .Cast<ParameterAttribute>().Any(a => (pos == 0 || pos == a.Position) && 
                                                    name.Equals(a.ParameterSetName, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Extract Fma.Filters from Cmdlet to be used with proxy call.
        /// </summary>
        protected virtual Dictionary<string, object> CollectParameters()
        {
            // Parameters are gathered from this cmdlet's properties for the proxy call.
            return FilteringHelper.GetParameters(this);
        }

        /// <summary>
        /// Create an SdkObjectReference for a given object.
        /// </summary>
        protected virtual SdkObjectReference CreateSdkObjectReference(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            // Only SDK object can me referenced
            var sdkObject = value as IReferenceableSdkObject;
            // Only objects implementing IReferenceableSdkObject can be referenced; any other type
            // throws rather than being skipped.
            if (sdkObject == null)
            {
                throw new NotImplementedException(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "CreateSdkObjectReference for {0}", value.GetType().FullName));
            }
            return sdkObject.GenerateSdkObjectReference();
        }
        #endregion

    }
}
