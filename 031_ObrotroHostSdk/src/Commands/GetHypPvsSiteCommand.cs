using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// The cmdlet for getting the PvsSite objects that match the specified filter criteria.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypPvsSite", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(PvsSite))]
    public class GetHypPvsSiteCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Gets or sets the Site Id to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Gets or sets the Site Name to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public string SiteName { get; set; }

        /// <summary>
        /// Gets or sets the Farm Id of the selected sites to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public Guid FarmId { get; set; }

        /// <summary>
        /// Gets or sets the Farm Name of the selected sites to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public string FarmName { get; set; }

        /// <summary>
        /// Gets or sets the Resource Location of the selected sites to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public Guid ResourceLocation { get; set; }
    }
}
