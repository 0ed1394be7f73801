/*
 * Imports a provisioning scheme from serialized data through the service proxy and writes the
 * resulting scheme to the pipeline. It first asks the service for its added capabilities. If the
 * service supports parameterized schemes, it uses the parameterized import call; otherwise it uses
 * the plain one.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsData.Import, "ProvScheme")]
    [OutputType(typeof(ProvisioningScheme))]
    public class ImportProvSchemeCommand : LoggingCmdletBase
    {
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeData { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] Scope { get; set; }

        protected override ReturnRecord Process()
        {
            ReturnRecord ret = Proxy.GetServiceAddedCapability(out var supportedCapabilities);
            ProvisioningScheme result = null;

            if (ret.Matches(ReturnCode.Success))
            {
                // Capability names match without regard to case, and only this path sends Scope,
                // so on services without the capability the Scope value is not passed on.
                if (Array.Exists(supportedCapabilities, element => StringComparer.OrdinalIgnoreCase.Equals(element, "ParameterizedNewScheme")))
                {
                    ret = Proxy.ImportProvSchemeParameterized(out result, new ImportProvisioningSchemeParameters
                    {
                        ImportData = ProvisioningSchemeData,
                        Scope = Scope
                    }, LoggingId);
                }
                else
                {
                    ret = Proxy.ImportProvScheme(out result, ProvisioningSchemeData, LoggingId);
                }
            }

            // If the capability query failed, ret still holds that failure and no import ran, so
            // nothing is written and the failure is returned.
            if (ret.IsSuccess && result != null)
            {
                WriteObject(result);
            }
            
            return ret;
        }
    }
}
