using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// The cmdlet for getting the PvsServer objects that match the specified filter criteria.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "HypPvsServer", DefaultParameterSetName = "Filter")]
    [OutputType(typeof(PvsServer))]
    public class GetHypPvsServerCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Gets or sets the Server Id to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public Guid ServerId { get; set; }

        /// <summary>
        /// Gets or sets the Server Name to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public string ServerName { get; set; }

        /// <summary>
        /// Gets or sets the Server Address to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public string ServerAddress { get; set; }

    }
}
