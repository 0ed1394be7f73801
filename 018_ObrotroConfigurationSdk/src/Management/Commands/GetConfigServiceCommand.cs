/*
 * Get-ConfigService leaves its work to the property-filtering base class and adds only Metadata.
 * Metadata is declared both as a PowerShell parameter and as a filter parameter.
 */
namespace Obrotro.Configuration.Sdk.Management.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    [Cmdlet(VerbsCommon.Get, "ConfigService", DefaultParameterSetName = "AllScripts")]
    [OutputType(typeof(ZonedService))]
    public class GetConfigServiceCommand : PropertyFilteringGetCmdletBase
    {
        [FilterParameter]
        [Parameter]
        public String Metadata { get; set; }
    }
}
