using System;
using System.Collections.Generic;
using System.Linq;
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
    public abstract class GetServiceAddedCapabilityCommand : CommonCmdletBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected GetServiceAddedCapabilityCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// A hook for service plugins which use this command to declare their capabilities on the service side.
        /// </summary>
        /// <returns>The capabilities supported by the plug-in.</returns>
        protected virtual IList<string> PlugInSupportedCapabilities()
        {
            // By default the plug-in declares no capabilities, so the intersection below is empty
            // and nothing is written.
            return Array.Empty<string>();
        }

        /// <summary>
        /// Gets if the service captured the capability that came with the individual plug-in installer
        /// </summary>
        /// <returns>The status of the call.</returns>
        protected override ReturnRecord Process()
        {
            var retVal = Proxy.GetServiceAddedCapability(out var result);
            if (retVal.Matches(ReturnCode.Success))
            {
                // Only capabilities that both the service reports and the plug-in declares are
                // written out.
                var intersection = result.Intersect(PlugInSupportedCapabilities()).ToList();
                foreach (var item in intersection)
                {
                    WriteObject(item);
                }
            }
            return retVal;
        }
    }
}
