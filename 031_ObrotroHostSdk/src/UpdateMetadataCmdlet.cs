namespace Obrotro.Host.Sdk
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Provides the LiteralPath parameter to support setting meta data on relevant objects. 
    /// </summary>
    public abstract class UpdateMetadataCmdlet : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the literal path. 
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [PSObjectToLiteralPath]
        [ValidateNotNull]
        public string LiteralPath { get; set; }

        /// <summary>
        /// The modification of metadata with it's associated result.
        /// </summary>
        protected class MetadataModification
        {
            /// <summary>
            /// Initialises a new instance of the <see cref="MetadataModification" /> class. 
            /// </summary>
            /// <param name="metadata">The metadata. </param>
            /// <param name="modificationResult">The result of the modification.</param>
            public MetadataModification(Dictionary<string, string> metadata, ReturnRecord modificationResult)
            {
                this.Metadata = metadata;
                this.ModificationResult = modificationResult;
            }

            /// <summary>
            /// Gets the metadata. 
            /// </summary>
            public Dictionary<string, string> Metadata { get; private set; }

            /// <summary>
            /// Gets the modification result. 
            /// </summary>
            public ReturnRecord ModificationResult { get; private set; }
        }

        /// <summary>
        /// The processing of the cmdlet.
        /// </summary>
        /// <returns>
        /// A return record representing the outcome of processing.
        /// </returns>
        protected override ReturnRecord Process()
        {
            // Both stay null when no branch below sets them, so the cmdlet writes no metadata and
            // reports success.
            ReturnRecord modificationResult = null;
            Dictionary<string, string> metadata = null;
            ProviderInfo providerInfo = null;

            // Fallback root used when no session state is available, such as when the cmdlet is
            // invoked directly rather than from a PowerShell runspace.
            string driveRoot = "XDHyp:\\";
            if (this.SessionState != null)
            {
                // The drive root is taken from the current location of the hypervisor provider, so
                // a relative path is validated against the drive the user is actually on.
                PSDriveInfo driveInfo = this.CurrentProviderLocation("Obrotro.Hypervisor").Drive;
                driveRoot = driveInfo.Root;
                // LiteralPath is overwritten with the provider path, and providerInfo is only set
                // here, so the local connection lookup below is skipped outside a session.
                this.LiteralPath = this.SessionState.Path.GetUnresolvedProviderPathFromPSPath(this.LiteralPath, out providerInfo, out driveInfo);
            }

            string workingPath;
            HostingUnitServiceSdkHelper.PathContainerType containerType;
            // Both depth bounds are 2, so only paths exactly two levels below the drive root are
            // accepted for modification.
            containerType = HostingUnitServiceSdkHelper.ValidateItemPathForModifyOperation(this.LiteralPath, driveRoot, out workingPath, 2, 2);
            if (containerType == HostingUnitServiceSdkHelper.PathContainerType.Unknown)
            {
                this.VerboseWriter("The path is invalid.");
                return ReturnRecord.CreateRecord(HostStatus.InputPathInvalid);
            }

            System.Guid identity;
            // When the path part is not a uid, identity stays at its default and the name in
            // workingPath is used instead.
            bool isIdentityFound = HostingUnitServiceSdkHelper.TryGetUidFromPathPart(workingPath, out identity);

            switch (containerType)
            {
                case HostingUnitServiceSdkHelper.PathContainerType.Connections:
                    this.VerboseWriter("Adding metadata for hypervisor connection");
                    bool runningInLocalHostConnectionContext = false;

                    // A connection known to the local drive takes precedence; the server is only
                    // updated when the drive has no matching connection.
                    if (this.SessionState != null && providerInfo != null)
                    {
                        HypervisorDriveInfo localHypervisorDriveInfo = providerInfo.Drives.FirstOrDefault(x => x.Root == driveRoot) as HypervisorDriveInfo;
                        if (localHypervisorDriveInfo != null)
                        {
                            var localConnection = isIdentityFound ? localHypervisorDriveInfo.GetHypervisorConnectionById(identity) : localHypervisorDriveInfo.GetHypervisorConnectionByName(workingPath);
                            // Either tuple element being set counts as a match, so a connection
                            // found by the drive in any form is handled locally.
                            if (localConnection.Item1 != null || localConnection.Item2 != null)
                            {
                                runningInLocalHostConnectionContext = true;
                                var localHostMetadataModification = this.UpdateLocalConnectionMetadata(workingPath, identity, isIdentityFound, localHypervisorDriveInfo);
                                metadata = localHostMetadataModification.Metadata;
                                modificationResult = localHostMetadataModification.ModificationResult;
                            }
                        }
                    }

                    if (!runningInLocalHostConnectionContext)
                    {
                        var serverMetadataModification = this.UpdateServerConnectionMetadata(workingPath, identity);
                        metadata = serverMetadataModification.Metadata;
                        modificationResult = serverMetadataModification.ModificationResult;
                    }

                    break;
                case HostingUnitServiceSdkHelper.PathContainerType.HostingUnits:
                    var hostingUnitMetadataModification = this.UpdateHostingUnitMetadata(workingPath, identity);
                    metadata = hostingUnitMetadataModification.Metadata;
                    modificationResult = hostingUnitMetadataModification.ModificationResult;
                    break;
            }

            if (metadata != null)
            {
                // Each pair is written to the pipeline as its own Metadata object; an empty
                // dictionary writes nothing.
                metadata.ToList().ForEach(x => this.WriteObject(new Metadata { Property = x.Key, Value = x.Value }));
            }

            // A subclass returning no result record is treated as success.
            if (modificationResult == null)
            {
                return ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            return modificationResult;
        }

        /// <summary>
        /// The update server connection metadata.
        /// </summary>
        /// <param name="connectionName">
        /// The connection name.
        /// </param>
        /// <param name="connectionId">
        /// The connection id.
        /// </param>
        /// <returns>
        /// A modification to metadata.
        /// </returns>
        protected abstract MetadataModification UpdateServerConnectionMetadata(string connectionName, System.Guid connectionId);

        /// <summary>
        /// Updates the local connection metadata. 
        /// </summary>
        /// <param name="connectionName">The connection name.</param>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="useId">If set to <see langword="true" /> [use id].</param>
        /// <param name="sessionData">The session data.</param>
        /// <returns>
        /// A modification to metadata.
        /// </returns>
        protected abstract MetadataModification UpdateLocalConnectionMetadata(string connectionName, System.Guid connectionId, bool useId, HypervisorDriveInfo sessionData);

        /// <summary>
        /// Updates the hosting unit metadata.
        /// </summary>
        /// <param name="hostingUnitName">
        /// The hosting unit name.
        /// </param>
        /// <param name="hostingUnitId">
        /// The hosting unit id.
        /// </param>
        /// <returns>
        /// A modification to metadata.
        /// </returns>
        protected abstract MetadataModification UpdateHostingUnitMetadata(string hostingUnitName, System.Guid hostingUnitId);
    }
}
