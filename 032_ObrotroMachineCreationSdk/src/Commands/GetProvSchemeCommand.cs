/*
 * Declares the Get cmdlet for provisioning schemes and rewrites each returned scheme in place
 * before it reaches PowerShell. PerformClientSideConversion builds the hosting units prefix once
 * from the session state and adds it to the master image and machine profile paths. It also turns
 * string VM metadata into a character array and swaps the escaped subnet separator in network
 * paths. It then passes the modified array to the base conversion.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvScheme")]
    [OutputType(typeof(ProvisioningScheme))]
    public class GetProvSchemeCommand : CommonGetCmdletBase
    {
        private const string HypervisorSubnetLenSeparator = @"&#047;"; //The SDK gets hypervisor data over RemoteCreds ws-command with ext. params enabled, for which '/' is escaped to '&#047;'. We need to fix it before returning data to PS
        /// <summary>
        /// Replacement for the escaped separator: the slash preceded by a backtick, PowerShell's
        /// escape character.
        /// </summary>
        private const string PowershellSubnetLenSeparator = @"`/";

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = false, Position = 1)]
        [FilterParameterAttribute]
        public String ProvisioningSchemeName { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Guid ScopeId { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public string ScopeName { get; set; }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            string hostingUnitsPrefix = TaskUtilities.ConstructHostingUnitsPrefix(this.SessionState);
            foreach (var value in values)
            {
                // Results that are not ProvisioningScheme objects pass through untouched.
                var provScheme = value as ProvisioningScheme;
                if (provScheme != null)
                {
                    if (!string.IsNullOrEmpty(provScheme.MasterImageVM))
                    {
                        // Null or empty paths are left as they are. Otherwise the prefix and the
                        // scheme's HostingUnitName are handed to AddHostProviderPrefix.
                        provScheme.MasterImageVM = TaskUtilities.AddHostProviderPrefix(provScheme.MasterImageVM, hostingUnitsPrefix, provScheme.HostingUnitName);
                    }

                    if (!string.IsNullOrEmpty(provScheme.MachineProfile))
                    {
                        provScheme.MachineProfile = TaskUtilities.AddHostProviderPrefix(provScheme.MachineProfile, hostingUnitsPrefix, provScheme.HostingUnitName);
                    }

                    // The as-cast yields null when VMMetadata is not a string, so only non-empty
                    // string metadata is converted; for example, "abc" becomes the characters a, b
                    // and c.
                    var vmMetaData = provScheme.VMMetadata as string;
                    if (!string.IsNullOrEmpty(vmMetaData))
                    {
                        provScheme.VMMetadata = vmMetaData.ToCharArray();
                    }

                    if (provScheme.NetworkMaps != null)
                    {
                        foreach (var networkMap in provScheme.NetworkMaps)
                        {
                            // restore the '/' which was escaped before sending it from ws-proxy to SDK
                            networkMap.NetworkPath = networkMap.NetworkPath.Replace(HypervisorSubnetLenSeparator, PowershellSubnetLenSeparator);
                        }
                    }
                }
            }

            return base.PerformClientSideConversion(values);
        }
    }
}
