/*
 * Adds metadata to the site, which needs no target parameter. The entries come from one Name/Value
 * pair or from a Map object converted to a string dictionary. They go to the service through
 * SetConfigSiteMetadata rather than a separate add call, and the record that call returns is the
 * result.
 */
namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Utilities;

    [Cmdlet(VerbsCommon.Add, "ConfigSiteMetadata", DefaultParameterSetName = "ByNameValue")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class AddConfigSiteMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The key must be 1 to MetadataKeyMaxLength characters and pass the ValidateCharacters
        /// check from Utils.ReservedChars.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByNameValue")]
        [ValidateLength(1, ConfigConstants.MetadataKeyMaxLength)]
        [ValidateCharacters(Utils.ReservedChars)]
        public String Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByNameValue")]
        [AllowEmptyString]
        [ValidateLength(1, ConfigConstants.MetadataValueMaxLength)]
        public String Value { get; set; }

        /// <summary>
        /// This is the only parameter of the ByMap set, so a piped object binds here.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        protected override ReturnRecord Process()
        {
            Dictionary<string, string> mapRequestValue;
            if (Map != null)
            {
                // On a null result ThrowTerminatingError throws, so the request never carries a
                // null map.
                mapRequestValue = PSObjectToStringDictionaryConverter.Convert(Map);
                if (mapRequestValue == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidInputParameter, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // Name and Value become a one-entry dictionary, the same shape the Map path
                // produces.
                mapRequestValue = new Dictionary<string, string> { { Name, Value } };
            }

            Dictionary<string, string> mapReturnValue;
            // The site is addressed by a single Guid.Empty entry, not by a real uid. Adding is
            // setting without leave to update a name that already exists.
            return Proxy.SetConfigSiteMetadata(out mapReturnValue, new[] { Guid.Empty }, null, mapRequestValue, false, LoggingId);
        }
    }
}
