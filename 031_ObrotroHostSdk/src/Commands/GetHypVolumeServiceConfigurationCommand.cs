using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// The cmdlet for getting the VolumeServiceConfiguration objects that match the specified filter criteria.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypVolumeServiceConfiguration", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(VolumeServiceConfiguration))]
    public class GetHypVolumeServiceConfigurationCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Gets or sets the Uid of the volume service configuration
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public Guid VolumeServiceConfigurationUid { get; set; }

        /// <summary>
        /// Gets or sets the VolumeServiceConfiguration Name to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(Position = 1, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public string VolumeServiceConfigurationName { get; set; }

        /// <summary>
        /// Gets or sets the connection type to the volume service management plane
        /// </summary>
        [FilterParameter]
        [Parameter]
        public string ConnectionType { get; set; }
    }
}
