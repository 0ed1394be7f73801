/*
 * Removes one named metadata entry from the site through a single RemoveConfigSiteMetadata call.
 * It passes the same one-element uid array as the other site commands.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Management.Automation;

    using Obrotro.ApplicationMgmt.MultiTenantMngCommon;
    using Obrotro.Fma.PSCommon.BaseCommands;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Remove, "ConfigSiteMetadata", DefaultParameterSetName = "ByNameValue")]
    public class RemoveConfigSiteMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Name is the only parameter and is mandatory, so it is always bound when Process runs.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByNameValue")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        protected override ReturnRecord Process()
        {
            return Proxy.RemoveConfigSiteMetadata(new[] { Guid.Empty }, Name, LoggingId);
        }
    }
}
