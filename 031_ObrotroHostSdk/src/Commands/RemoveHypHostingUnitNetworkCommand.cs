/*
 * Removes a network path from a hosting unit, which is addressed by name or id, through the
 * modify-hosting-unit base class. Process first classifies the network path against the current
 * drive's root, then hands over to the base class. Both modify methods send the escaped network
 * path, a flag telling whether the path lies under the connections container, and the logging id.
 * Each wraps the returned hosting unit and status together.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    
    /// <summary>
    /// Removes a network on an existing HostingUnit or Connection object.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "HypHostingUnitNetwork")]
    [OutputType(typeof(HostingUnit))]
    public class RemoveHypHostingUnitNetworkCommand : ModifyHostingUnitCmdletBase
    {
        #region Parameters

        /// <summary>
        /// Gets or sets the virtual network path
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true)]
        [ValidateNotNull]
        [PSObjectToNetworkPath]
        public string NetworkPath { get; set; }

        #endregion

        /// <summary>
        /// Set in Process before the base class runs, and read by both modify methods to build the
        /// connections flag.
        /// </summary>
        private HostingUnitServiceSdkHelper.PathContainerType storagePathContainerType;

        /// <summary>
        /// Maps the base class's generic resource path onto NetworkPath, so the base class reads
        /// and rewrites this parameter directly.
        /// </summary>
        protected override string ResourcePath
        {
            get => NetworkPath;
            set => NetworkPath = value;
        }

        protected override bool ResourceMustExist()
        {
            // removing something that already doesn't exist should not be an error
            return false;
        }

        protected override ReturnRecord Process()
        {
            string hostingUnitsPath = this.CurrentProviderLocation(ProviderHelper.ProviderId).Drive.Root;
            // The out value is discarded and only the container type is kept. It must be set
            // before base.Process because the modify methods read it.
            storagePathContainerType = HostingUnitServiceSdkHelper.ValidateHypervisorItemPath(this.ResourcePath, hostingUnitsPath, out string _);
            return base.Process();
        }

        protected override HostingUnitModification ModifyHostingUnitByName(string name)
        {
            this.VerboseWriter("Removing network for hostingUnit name " + name);

            ReturnRecord result = this.Proxy.RemoveNetworkForHostingUnitName(
                out HostingUnit returnHostingUnit,
                name,
                ProviderHelper.HclEscapeName(this.NetworkPath),
                storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections,
                this.LoggingId);

            return new HostingUnitModification(returnHostingUnit, result);
        }

        protected override HostingUnitModification ModifyHostingUnitById(Guid id)
        {
            this.VerboseWriter("Removing network for hostingUnit id " + id);

            ReturnRecord result =
                this.Proxy.RemoveNetworkForHostingUnitId(
                    out HostingUnit returnHostingUnit,
                    id,
                    ProviderHelper.HclEscapeName(this.NetworkPath),
                    storagePathContainerType == HostingUnitServiceSdkHelper.PathContainerType.Connections,
                    this.LoggingId);

            return new HostingUnitModification(returnHostingUnit, result);
        }
    }
}
