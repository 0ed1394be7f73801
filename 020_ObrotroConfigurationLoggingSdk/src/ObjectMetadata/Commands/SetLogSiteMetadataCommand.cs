using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ConfigurationLogging.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// This command sets metadata that can be associated with the Configuration Logging site.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "LogSiteMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetLogSiteMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Class to hold the Name field;
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }
        /// <summary>
        /// Class to hold the Value field for the class that represents a Name-Value pair.
        /// </summary>
        [Parameter(ParameterSetName = "ById", Mandatory = true)]
        [Parameter(ParameterSetName = "ByInputObject", Mandatory = true)]
        [ValidateLength(1, 1000)]
        [AllowEmptyString]
        public string Value { get; set; }
        /// <summary>
        /// The hashtable of Name-Value pairs to be written.
        /// </summary>
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true)]
        public PSObject Map { get; set; }
        /// <summary>
        /// Writes the log site metadata
        /// </summary>
        protected override ReturnRecord Process()
        {
            Dictionary<string, string> metaData;
            if (Map != null)
            {
                // A map that cannot become string pairs yields null and ends the command here.
                // Unlike the operation variant, map entries are not checked for length or
                // characters before sending.
                metaData = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metaData == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Value allows an empty string through AllowEmptyString, so a name may be written
                // with an empty value.
                metaData = new Dictionary<string, string> {{Name, Value}};
            }

            Dictionary<string, string> metadata;
            // The metadata returned by the service through the out parameter is not used. Only the
            // call's ReturnRecord is passed back to the caller.
            return Proxy.SetLogSiteMetadata(out metadata, metaData, true, LoggingId);
        }
    }
}
