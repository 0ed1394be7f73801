/*
 * Cmdlet that adds a network path to a hosting unit, identified by name or by id. Process resolves
 * the root of the current Obrotro.Hypervisor provider drive and validates the path against it. It
 * stores the resulting container type in a field, then hands control to the base Process. The
 * by-name and by-id overrides read that field, so they rely on Process having set it first. Each
 * override sends the escaped path and a connections flag to the proxy. It then wraps the updated
 * hosting unit and the return record for the base class.
 */
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Adds a network to a resource configuration.
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "HypHostingUnitNetwork")]
    [OutputType(typeof(HostingUnit))]
    public class AddHypHostingUnitNetworkCommand : ModifyHostingUnitCmdletBase
    {
        /// <summary>
        /// The network name(path) to add to the HostingUnit.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [PSObjectToNetworkPath]
        [ValidateNotNull]
        public string NetworkPath 
        {
            // purposely not remapping name because done in backend *and* cmdlet is already published.
            get; 
            set; 
        }

        /// <summary>
        /// Maps the base class's generic resource path onto NetworkPath, so reads and writes
        /// through either name hit the same value.
        /// </summary>
        protected override string ResourcePath 
        {
            get
            {
                return NetworkPath;
            }
            set
            {
                NetworkPath = value;
            }
        }

        // Always forcing validation since the ValidateNotNull will always avoid empty paths.
        protected override bool ResourceMustExist()
        {
            return true;
        }

        private HostingUnitServiceSdkHelper.PathContainerType storagePathContainerType;

        protected override ReturnRecord Process()
        {
            string driveRoot = this.CurrentProviderLocation("Obrotro.Hypervisor").Drive.Root;
            string hypervisorConnectionName;
            // The container type is kept in a field so that both add calls below can tell the
            // service whether the path was found under the connections container.
            storagePathContainerType = HostingUnitServiceSdkHelper.ValidateHypervisorItemPath(this.ResourcePath, driveRoot, out hypervisorConnectionName);
            return base.Process();
        }

        protected override ModifyHostingUnitCmdletBase.HostingUnitModification ModifyHostingUnitByName(string name)
        {
            this.VerboseWriter("Adding network for hostingUnit name " + name);
            ReturnRecord result = null;
            // The bool argument is true only when validation classified the path as under
            // Connections. The path is passed through HclEscapeName before it is sent.
            result = Proxy.AddNetworkToHostingUnitName(out HostingUnit updatedHostingUnit, name, this.NetworkPath.HclEscapeName(), storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections, LoggingId);
            return new ModifyHostingUnitCmdletBase.HostingUnitModification(updatedHostingUnit, result);
        }

        protected override ModifyHostingUnitCmdletBase.HostingUnitModification ModifyHostingUnitById(Guid id)
        {
            this.VerboseWriter("Adding network for hostingUnit id " + id.ToString());
            ReturnRecord result = null;
            result = Proxy.AddNetworkToHostingUnitId(out HostingUnit updatedHostingUnit, id, this.NetworkPath.HclEscapeName(), storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections, LoggingId);
            return new ModifyHostingUnitCmdletBase.HostingUnitModification(updatedHostingUnit, result);
        }
    }
}
