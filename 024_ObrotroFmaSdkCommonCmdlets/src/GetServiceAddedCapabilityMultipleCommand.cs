using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    /// <summary>
    /// Gets if the service captured the capability that came with the individual plug-in installer
    /// </summary>
    [Cmdlet(VerbsCommon.Get, Strings.CommonCmdlets_ServiceAddedCapability_NounSuffix)]
    [OutputType(typeof(string))]
    [FmaSdkDescription]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public abstract class GetServiceAddedCapabilityMultipleCommand : GetServiceAddedCapabilityCommand
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected GetServiceAddedCapabilityMultipleCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// A hook for service plugins which use this command to declare their capabilities on the service side.
        /// </summary>
        /// <returns>The capabilities supported by the plug-in.</returns>
        protected override IList<string> PlugInSupportedCapabilities()
        {
            // Both capabilities are reported only if the service also lists them.
            return new ReadOnlyCollection<string>(new List<string> { "EnhancedDataStoreCmdlet", "MultipleDataStore" });
        }
    }
}
