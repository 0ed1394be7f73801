/*
 * Starts a long-running job that switches a provisioning scheme, chosen by name or uid, to the
 * image version spec in ImageVersionSpecUid. CreateJob copies the bound values, including the
 * DoNotStoreOldImage switch, into one SetProvisioningSchemeImageParameters object, passes it with
 * the logging id to the proxy, and returns the proxy's record with the job id it writes out.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    [Cmdlet("Set", "ProvSchemeImage")]
    public class SetProvSchemeImageCommand : LongRunningJobCmdlet
    {
        private const string ParameterSetByName = "ByName";
        private const string ParameterSetByUid = "ByUid";

        #region Parameters

        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// In the by-name set this stays Guid.Empty and is still sent with the name.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true)]
        public Guid ProvisioningSchemeUid { get; set; }

        [Parameter(Mandatory = true)]
        public Guid ImageVersionSpecUid { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter DoNotStoreOldImage { get; set; }

        [Parameter(ParameterSetName = ParameterSetByName)]
        [Parameter(ParameterSetName = ParameterSetByUid)]
        public override SwitchParameter RunAsynchronously { get; set; }

        [Parameter(ParameterSetName = ParameterSetByName)]
        [Parameter(ParameterSetName = ParameterSetByUid)]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }
        #endregion Parameters

        protected override (ReturnRecord ReturnStatus, Guid Guid) CreateJob()
        {
            // Initialised only because it is read in the tuple; the proxy call overwrites it.
            Guid jobId = Guid.Empty;

            // Tuple elements are evaluated left to right, so the proxy call sets jobId before
            // jobId is read into the second element.
            return (Proxy.SetProvisioningSchemeImageParameterized(out jobId, new SetProvisioningSchemeImageParameters()
            {
                ProvSchemeUid = ProvisioningSchemeUid,
                ProvSchemeName = ProvisioningSchemeName,
                ImageVersionSpecUid = ImageVersionSpecUid,
                DoNotStoreOldImage = DoNotStoreOldImage
            },
            this.LoggingId)
                ,jobId);
        }
    }
}
