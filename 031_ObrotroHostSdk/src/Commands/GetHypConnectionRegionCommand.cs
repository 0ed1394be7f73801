/*
 * Asks the service for the regions of the connection that the connection-based base class hands to
 * PerformWork, and writes each region to the pipeline. A failed lookup goes through ErrorWriter
 * rather than the returned record.
 */
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "HypConnectionRegion")]
    [OutputType(typeof(HypervisorRegion))]
    public class GetHypConnectionRegionCommand : ConnectionBasedCmdlet
    {
        /// <summary>
        /// While StopWriteVerbose is set, a failed lookup produces no output at all.
        /// </summary>
        internal void ErrorWriter(ErrorRecord errorRecord)
        {
            if (!StopWriteVerbose)
            {
                WriteError(errorRecord);
            }
        }

        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, System.Security.SecureString password)
        {
            ReturnRecord returnValue;

            HypervisorRegion[] region;

            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                returnValue = Proxy.GetHypervisorConnectionRegions(out region, hypervisorConnection, passwordContainer?.Password);
            }

            if (returnValue.Matches(HostStatus.Success))
            {
                if (region != null)
                {
                    foreach (var item in region)
                    {
                        WriteObject(item);
                    }
                }
            }
            else
            {
                ErrorWriter(CreateErrorRecordForReturnRecord(returnValue));
            }

            // Success is returned on both paths, because ErrorWriter has already dealt with any
            // failure.
            return ReturnRecord.CreateRecord(HostStatus.Success);
        }
    }
}
