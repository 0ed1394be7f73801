using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.VdaUpdateService.Sdk.Resources;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>Cmdlet wrapper, does logging and error handling.</summary>
    public abstract class BaseCmdletBase : LoggingCmdletBase
    {
        /// <summary> Implementers should call Proxy.SetServiceInstanceIdentity here.</summary>
        protected abstract void RegisterWcfProxy();

        /// <summary>Following methods are for setting the values when not specified as named parameters.</summary>
        /// <remarks>This is a workaround for the ParameterSet setting not for positional usage. </remarks>
        /// <param name="name">The name.</param>
        /// <param name="pos">The position.</param>
        /// <returns>The <see cref="PropertyInfo"/>.</returns>
        protected PropertyInfo FindPropertyByParameterSet(string name, int pos)
        {
            // A position of zero matches any position in the set. Returns the first property in
            // reflection order with a matching attribute, or null when none matches, so callers
            // must handle a missing property.
            return this.GetType().GetProperties().FirstOrDefault(prop =>
                prop.GetCustomAttributes(typeof(ParameterAttribute), true).Cast<ParameterAttribute>()
                    .Any(a => (pos == 0 || pos == a.Position) && name.Equals(a.ParameterSetName, StringComparison.OrdinalIgnoreCase)));
        }
        
        /// <summary>
        /// Collects the parameters based on bound parameters and prepares parameter dictionary.
        /// </summary>
        /// <returns>A dictionary.</returns>
        protected virtual Dictionary<string, object> CollectParameters()
        {
            // Override this to add or drop values before they are sent to the service.
            return FilteringHelper.GetParameters(this);
        }


        /// <summary>Creates the SDK object reference.</summary>
        /// <param name="value">The value.</param>
        /// <returns>The <see cref="SdkObjectReference" />.</returns>
        /// <exception cref="NotImplementedException">If not supported.</exception>
        protected virtual SdkObjectReference CreateSdkObjectReference(object value)
        {
            // Null is rejected here, so a null return never happens; the null checks in the
            // callers only guard overrides.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            var referenceable = value as IReferenceableSdkObject;
            if (referenceable != null)
            {
                return referenceable.GenerateSdkObjectReference();
            }
            // Objects that cannot produce their own reference fail loudly rather than being
            // skipped.
            throw new NotImplementedException(string.Format(CultureInfo.InvariantCulture, "CreateSdkObjectReference for {0}", value.GetType().FullName));
        }

        /// <inheritdoc />
        protected override void BeginProcessing()
        {
            base.BeginProcessing();
            // Runs after the base setup so the proxy is registered before any record is processed.
            this.RegisterWcfProxy();
        }
    }
}
