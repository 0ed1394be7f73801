/*
 * Updates a named volume service configuration for one connection type, using one of two parameter
 * sets. One set replaces the volume worker package URI. The other replaces the base Linux template
 * id for a region. Each branch logs its inputs, makes one proxy call, and writes the updated
 * configuration only when that call succeeds. The proxy's result is returned in both cases.
 */
namespace Obrotro.Host.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Set, "HypVolumeServiceConfiguration")]
    [OutputType(typeof(VolumeServiceConfiguration))]
    public class SetHypVolumeServiceConfigurationCommand : LoggingCmdletBase
    {
        /// <summary>
        /// These names pick the Process branch, so they must match the ParameterSetName values on
        /// the parameters below.
        /// </summary>
        private const string ParameterSetWorkerPackage = "ParameterSetWorkerPackage";
        private const string ParameterSetLinuxTemplate = "ParameterSetLinuxTemplate";

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string ConnectionType { get; set; }

        /// <summary>
        /// The name must be 1 to 64 characters long and may contain none of the listed characters;
        /// for example "vol.cfg" is rejected because of the dot.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string VolumeServiceConfigurationName { get; set; }

        [Parameter(ParameterSetName = ParameterSetWorkerPackage, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string VolumeWorkerPackageUri { get; set; }

        [Parameter(ParameterSetName = ParameterSetLinuxTemplate, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string RegionName { get; set; }

        [Parameter(ParameterSetName = ParameterSetLinuxTemplate, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string BaseLinuxTemplateId { get; set; }

        protected override ReturnRecord Process()
        {
            // This Success is returned only if ParameterSetName matches neither branch.
            ReturnRecord rr = ReturnRecord.CreateRecord(HostStatus.Success);

            if (this.ParameterSetName == ParameterSetLinuxTemplate)
            {
                this.VerboseWriter("Setting a new base Linux template ID for VolumeServiceConfiguration.");
                this.VerboseWriter("The configuration name is: " + VolumeServiceConfigurationName);
                this.VerboseWriter("The connection type is: " + this.ConnectionType);
                this.VerboseWriter("The region name is: " + RegionName);
                this.VerboseWriter("The template ID is:" + BaseLinuxTemplateId);
                rr = this.Proxy.SetVolumeServiceConfigurationTemplateIdByNameAndType(
                    out VolumeServiceConfiguration volumeServiceConfiguration,
                    this.VolumeServiceConfigurationName,
                    this.ConnectionType,
                    this.RegionName,
                    this.BaseLinuxTemplateId);
                // On failure nothing is written, and the proxy's failing record is returned for
                // the base class to handle.
                if (rr.Matches(ReturnCode.Success))
                {
                    this.VerboseWriter("Successfully set new base Linux template ID for VolumeServiceConfiguration.");
                    this.WriteObject(volumeServiceConfiguration);
                }
                else
                {
                    this.VerboseWriter("Failed to set new base Linux template ID for VolumeServiceConfiguration.");
                }
            }
            else if (this.ParameterSetName == ParameterSetWorkerPackage)
            {
                this.VerboseWriter("Setting a new worker package URI for VolumeServiceConfiguration.");
                this.VerboseWriter("The configuration name is: " + VolumeServiceConfigurationName);
                this.VerboseWriter("The connection type is: " + this.ConnectionType);
                this.VerboseWriter("The URI is: " + this.VolumeWorkerPackageUri);
                // new Uri(string) only takes an absolute URI, so a relative value throws
                // UriFormatException before the proxy is called.
                rr = this.Proxy.SetVolumeServiceConfigurationPackageUriByNameAndType(
                    out VolumeServiceConfiguration volumeServiceConfiguration,
                    this.VolumeServiceConfigurationName,
                    this.ConnectionType,
                    new Uri(this.VolumeWorkerPackageUri));
                if (rr.Matches(ReturnCode.Success))
                {
                    this.VerboseWriter("Successfully set a new volume worker package URI for VolumeServiceConfiguration.");
                    this.WriteObject(volumeServiceConfiguration);
                }
                else
                {
                    this.VerboseWriter("Failed to set a new volume worker package URI for VolumeServiceConfiguration.");
                }
            }

            return rr;
        }
    }
}
