/*
 * Reads site metadata with a single GetConfigSiteMetadata call, optionally narrowed by Name. It
 * passes the same one-element uid array as the other site commands and writes the returned map as
 * one object on success.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    [Cmdlet(VerbsCommon.Get, "ConfigSiteMetadata", DefaultParameterSetName = "All")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class GetConfigSiteMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// In the default All set Name is not bound, so null is sent.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        public String Name { get; set; }

        protected override ReturnRecord Process()
        {
            var rec = Proxy.GetConfigSiteMetadata(out var mapReturnValue, new[] { Guid.Empty }, Name, LoggingId);
            if (rec.IsSuccess)
            {
                WriteObject(mapReturnValue);
            }

            return rec;
        }
    }
}
