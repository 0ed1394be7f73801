using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.VdaUpdateService.Sdk.Commands
{
    /// <summary>
    /// Lists the VDAVersions that are currently available on the current system
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "VusAvailableVdaVersion", DefaultParameterSetName = "GetAll")]
    [OutputType(typeof(VDAVersion))]
    public class GetVusAvailableVdaVersionCommand : WcfCmdletBase
    {
        /// <summary>
        /// Gets or sets a value indicating whether to retrieve all packages.
        /// </summary>
        [Parameter(ParameterSetName = "GetAll")]
        public SwitchParameter All { get; set; } = true;

        /// <summary>
        /// The All switch defaults to true and is never read. Every call lists all available
        /// versions.
        /// </summary>
        protected override ReturnRecord Process()
        {
            VDAVersion[] returnValue;
            this.Proxy.GetVusAvailableVdaVersion(out returnValue);

            // A null array from the service is reported as RESOURCE_NOT_FOUND. An empty array
            // still reaches the success path and writes nothing.
            if (returnValue == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.RESOURCE_NOT_FOUND);
            }

            // Passing true enumerates the array, so each VDAVersion is written to the pipeline
            // separately.
            this.WriteObject(returnValue, true);
            return ReturnRecord.CreateRecord(ReturnCode.Success);
        }
    }
}
