namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    using Obrotro.Fma.Sdk.Filtering;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk.Resources;

    using System;
    using System.Management.Automation;

    /// <summary>
    /// Gets a list of service groups known to the server.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ConfigServiceGroup")]
    [OutputType(typeof(ServiceGroup))]
    public class GetConfigServiceGroupCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Gets or sets the Uid of the service group to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter]
        public Guid ServiceGroupUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the service group to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter]
        public string ServiceGroupName { get; set; }

        /// <summary>
        /// Gets or sets the service type of the service group to retrieve.
        /// </summary>
        [FilterParameter]
        [Parameter]
        public string ServiceType { get; set; }

        /// <summary>
        /// Like the other properties marked FilterParameter, this one narrows the query by
        /// metadata; an unset value applies no filter.
        /// </summary>
        [FilterParameter]
        [Parameter]
        public string Metadata { get; set; }
    }
}
