/*
 * Sets site metadata from one Name/Value pair or from a Map object converted to a string
 * dictionary. It uses a single SetConfigSiteMetadata call that passes true where the Add command
 * passes false, and returns that call's record.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Set, "ConfigSiteMetadata", DefaultParameterSetName = "ByNameValue")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetConfigSiteMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// These limits are inline literals, not ConfigConstants or Utils.ReservedChars, so those
        /// constants do not govern this command.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByNameValue")]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByNameValue")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public String Value { get; set; }

        /// <summary>
        /// Map is the only parameter of the ByMap set and is bound by name or from the pipeline.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            Dictionary<string, string> mapRequestValue;
            if (Map != null)
            {
                // ThrowTerminatingError throws on a null result, so no null map is sent.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            // The site commands send a one-element uid array rather than a target supplied by the
            // caller.
            return Proxy.SetConfigSiteMetadata(out mapReturnValue, new[] { Guid.Empty }, null, mapRequestValue, true, LoggingId);
        }
    }
}
