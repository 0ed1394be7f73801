using System;
using System.Management.Automation;
using System.Security;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Provides the prepare instance object for walked items
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypConfigurationObjectForItem")]
    [OutputType(typeof(VmSnapshotDisksConfigurationObject))]
    public class GetHypConfigurationObjectForItemCommand : HostingUnitBasedCmdlet
    {
        /// <summary>
        /// ItemConfigurationObject that is to be output
        /// </summary>
        private ItemConfigurationObject itemConfiguration;

        /// <summary>
        /// this represents the HypDriveInfo path where configuration object was retrieved.
        /// e.g. en case of VmSnapshotConfigurationObject, contains number of networkmappings and path of each
        /// network mapping should be appended with this prefix to make them relative to our HypDriveInfo path            
        /// </summary>
        string providerLocationPrefix;

        /// <summary>
        /// Write results for the Cmdlet
        /// </summary>
        /// <param name="hypervisorConnection">to use to look up the item</param>
        /// <param name="password">for credentials used to create the connection</param>
        /// <param name="itemPath">of the objects to perform the action on</param>
        protected override ReturnRecord PerformWork(HypervisorConnection hypervisorConnection, SecureString password, string itemPath)
        {
            // Extract the prefix this was invoked with on the HypDrive
            // e.g. for New-Item -Path DEV:\directory\path\..\vms the folllowing value is extracted \directory
            providerLocationPrefix = HostingUnitServiceSdkHelper.ExtractProviderLocationPrefix(LiteralPath, DriveInfoRoot);
            
            // The service expects the escaped form of the item path.
            string escapedItemPath = ProviderHelper.HclEscapeName(itemPath);
            ReturnRecord result;
            ItemConfigurationObject configurationObject;
            using (var passwordContainer = PasswordContainer.FromSecureString(password))
            {
                result = Proxy.GetConfigurationObjectForItem(out configurationObject, hypervisorConnection, passwordContainer?.Password, escapedItemPath);
            }

            // The result is stored here and written in EndProcessing, so only the last item
            // processed is output.
            itemConfiguration = configurationObject;

            VerboseWriter($"The GetConfigurationObjectForItem operation returned result {result}");
            return result;
        }

        /// <summary>
        /// Write the output object
        /// </summary>
        protected override void EndProcessing()
        {
            // Only snapshot configuration objects are written. For any other type, or null, the
            // cast yields null and null is written.
            var snapshotDataConfigObject = itemConfiguration as VmSnapshotConfigurationObject;
            if(snapshotDataConfigObject !=null)
            {
                foreach (NetworkMapping nwMapping in snapshotDataConfigObject.NetworkMappings)
                {
                    string networkPath = nwMapping.Network.NetworkPath;
                    if (!string.IsNullOrEmpty(networkPath))
                    {                                          
                        // This is a relative object path. Normalize it.
                        networkPath = ProviderHelper.PowerShellEscapeName(networkPath);

                        // Replace the Unescaped /'s with \
                        networkPath = ProviderHelper.EscapeAwareReplace(networkPath, '/', '\\');

                        // Remove the HostingUnit Prefix.
                        if (this.HostingUnit != null)
                        {
                            // This assumes the path starts with the hosting unit root. A shorter
                            // path makes Substring throw.
                            networkPath = networkPath.Substring(this.HostingUnit.RootPath.Length).TrimStart(new[] { '/' });
                        }

                        // Concatenate the prefix relative to our provider path followed by the object path
                        nwMapping.Network.NetworkPath = providerLocationPrefix + @"\" + networkPath.TrimStart(new[] { '/', '\\' });
                        // The assembled path is escaped again so it can be used directly as a
                        // provider path.
                        nwMapping.Network.NetworkPath = ProviderHelper.PowerShellEscapeName(nwMapping.Network.NetworkPath);
                    }
                    else
                    {
                        // An empty or null network path is normalised to an empty string, not
                        // given the prefix.
                        nwMapping.Network.NetworkPath = string.Empty;
                    }
                }
            }

            WriteObject(snapshotDataConfigObject);
        }
    }
}
