/*
 * Declares a PowerShell Get cmdlet that takes its retrieval, filtering and output from
 * CommonGetCmdletBase and adds only three optional parameters tagged with
 * FilterParameterAttribute.
 */
using System;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvMetadataConfiguration")]
    [OutputType(typeof(ProvMetadataConfiguration))]
    public class GetProvMetadataConfigurationCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// ValidateLength makes PowerShell reject an empty value or one longer than 50 characters
        /// before the cmdlet runs.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateLength(1, 50)]
        public String PluginType { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateLength(1, 50)]
        public String ConfigurationName { get; set; }

        /// <summary>
        /// Nullable, so an omitted value stays null and differs from an explicit $false.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Nullable<bool> ObrotroDefined { get; set; }

    }
}
