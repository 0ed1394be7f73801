/*
 * Unpublishes an image, either one history entry chosen by its UID or the image of a scheme chosen
 * by name or UID. It first asks the service for its added capabilities and proceeds only when
 * FastImageUpdate is among them.
 */
namespace Obrotro.MachineCreation.Sdk.Commands
{
    using System;
    using System.Linq;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// The unpublish-provmastervmimage cmdlt.
    /// </summary>
    [Cmdlet(VerbsData.Unpublish, ObjectType.Prov + ObjectType.Master + ObjectType.VM + ObjectType.Image)]
    [OutputType(typeof(void))]
    public class UnpublishProvMasterVMImageCommand : LoggingCmdletBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the provisioning scheme name.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "byName", Position = 1)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the provisioning scheme UID.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "byUid")]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the VM image history UID.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "byImageHistoryUid")]
        public Guid VMImageHistoryUid { get; set; }
        #endregion Properties

        #region Protected Methods

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            this.TracingWriter(
                space: TracingSpace.Cmdlet,
                methodName: "Process",
                state: ProgramState.Enter,
                messageIdentifier: 0,
                formatArgs: string.Empty);

            ReturnRecord result;

            // The capability query comes first; if it fails, its record is returned unchanged and
            // no unpublish call is made.
            result = this.Proxy.GetServiceAddedCapability(out string[] supportedAddedCapability);
            if (result.Matches(ReturnCode.Success))
            {
                // Servers that do not list FastImageUpdate are never asked to unpublish; the
                // cmdlet returns UnsupportedByServer instead.
                if (supportedAddedCapability.Contains("FastImageUpdate"))
                {
                    // A non-empty history UID means the byImageHistoryUid set was used; otherwise
                    // the scheme UID or name selects the scheme, with the other left at its
                    // default. For example, a call with only -ProvisioningSchemeName leaves the
                    // history UID as Guid.Empty and takes the by-scheme path.
                    result = this.VMImageHistoryUid != default(Guid)
                                 ? this.Proxy.UnpublishImageByHistoryUid(this.VMImageHistoryUid, this.LoggingId)
                                 : this.Proxy.UnpublishImageByScheme(this.ProvisioningSchemeUid, this.ProvisioningSchemeName, this.LoggingId);
                }
                else
                {
                    result = ReturnRecord.CreateRecord(MachineCreationStatus.UnsupportedByServer);
                }
            }

            return result;
        }
        #endregion Protected Methods
    }
}
