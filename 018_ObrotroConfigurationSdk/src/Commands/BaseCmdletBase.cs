using Obrotro.Fma.Sdk.CommonCmdlets;
namespace Obrotro.Configuration.Sdk.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;
    using System.Reflection;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///      Provides a common parent for command cmdlet base classes and implements functionality common to all cmdlet commands.
    /// </summary>
    public abstract class BaseCmdletBase : LoggingCmdletBase
    {
        /// <summary>
        /// Called once from BeginProcessing after base initialization, so derived classes set up
        /// their proxy before any record is processed.
        /// </summary>
        protected abstract void RegisterWcfProxy();

        /// <summary>
        ///      Performs initialization and validation steps before the command begins processing.
        /// </summary>
        protected override void BeginProcessing()
        {
            base.BeginProcessing();

            // Must follow base.BeginProcessing, which sets up what the proxy registration depends
            // on.
            this.RegisterWcfProxy();
        }

        /// <summary>
        /// Finds a member of a cmdlet by it's name and parameterset
        /// </summary>
        /// <param name="name">The name of the parameter set</param>
        /// <param name="pos">the position (1, 2, etc.)</param>
        /// <returns>The PropertyInfo of the first member matching the criteria, or null if no matching member is found</returns>
        protected PropertyInfo FindPropertyByParameterSet(string name, int pos)
        {
            // A pos of 0 matches any position; otherwise the position must match exactly. Set
            // names compare ignoring case, and the first matching property in reflection order
            // wins.
            return this.GetType().GetProperties()
                .FirstOrDefault(prop => prop.GetCustomAttributes(typeof(ParameterAttribute), true)
                    .Cast<ParameterAttribute>()
                    .Any(a => ((pos == 0) || (pos == a.Position)) && name.Equals(a.ParameterSetName, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        ///     Collects bound parameter names and values, which will be used when calling the underlying set method.
        /// </summary>
        /// <returns>Dictionary of parameter names and values.</returns>
        protected virtual Dictionary<string, object> CollectParameters()
        {
            return FilteringHelper.GetParameters(this);
        }

        /// <summary>
        /// Converts a SDK object (ie Site) to a SdkObjectReference 
        /// </summary>
        /// <param name="value">The value of the SDK object</param>
        /// <returns>The SdkObjectReference that can be used to identify this SDK object</returns>
        protected virtual SdkObjectReference CreateSdkObjectReference(object value)
        {
            // Null is rejected up front instead of being reported as an unsupported type below.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Only objects that can describe themselves get a reference; any other type throws, so
            // callers receive a reference or an exception, never null.
            IReferenceableSdkObject obj = value as IReferenceableSdkObject;
            if (obj != null)
            {
                return obj.GenerateSdkObjectReference();
            }

            throw new NotImplementedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "CreateSdkObjectReference for {0}", value.GetType().FullName));
        }
    }
}
