using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    /// Removes an obsolete VM image entry from the provisioning scheme image history
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvSchemeImageVersionSpecHistory")]
    [OutputType(typeof(void))]
    public class RemoveProvSchemeImageVersionSpecHistoryCommand : LoggingCmdletBase
    {
        /// <summary>
        /// In both scheme sets the history UID is optional; only the history-UID set requires it.
        /// </summary>
        internal const string ByProvSchemeName = "ByProvSchemeName";
        internal const string ByProvSchemeUid = "ByProvSchemeUid";
        internal const string ByVMImageHistoryUid = "ByImageVersionSpecHistoryUid";

        /// <summary>
        /// Gets or sets the name of the machine catalog
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByProvSchemeName, Position = 1, ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// Gets or sets the UID of the machine catalog
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByProvSchemeUid)]
        [StringToGuidConverter]
        public System.Guid? ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// Gets or sets the UID of a specific image history record
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = ByVMImageHistoryUid, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ParameterSetName = ByProvSchemeName, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = false, ParameterSetName = ByProvSchemeUid, ValueFromPipelineByPropertyName = true)]
        [StringToGuidConverter]
        public System.Guid? ImageVersionSpecHistoryUid { get; set; }

        /// <inheritdoc />
        protected override ReturnRecord Process()
        {
            ReturnRecord response = ReturnRecord.CreateRecord(MachineCreationStatus.Success);

            // A set, non-empty history UID removes only that record, and any scheme name or UID is
            // then ignored.
            if (ImageVersionSpecHistoryUid != null && ImageVersionSpecHistoryUid != System.Guid.Empty)
            {
                VerboseWriter("The uid has been set: " + ImageVersionSpecHistoryUid.ToString());
                response = Proxy.RemoveProvSchemeImageVersionSpecHistoryByUid(ImageVersionSpecHistoryUid.Value, LoggingId);
            }
            else
            {
                // Otherwise removal is by scheme, and one of name or UID may be null here; the
                // service picks which record goes.
                VerboseWriter($"The prov scheme is {ProvisioningSchemeUid}, {ProvisioningSchemeName}. : ");
                response = Proxy.RemoveProvSchemeImageVersionSpecHistoryByScheme(ProvisioningSchemeUid, ProvisioningSchemeName, LoggingId);
            }

            return response;
        }
    }
}
