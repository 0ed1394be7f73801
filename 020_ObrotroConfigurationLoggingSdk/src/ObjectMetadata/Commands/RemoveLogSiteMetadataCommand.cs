using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;

using Obrotro.Fma.Sdk.CommonCmdlets;


namespace Obrotro.ConfigurationLogging.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// This command removes metadata associated with the Configuration Logging site.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "LogSiteMetadata", DefaultParameterSetName = "ById")]
    public class RemoveLogSiteMetadataCommand : LoggingCmdletBase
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
        /// The hashtable of Name-Value pairs to be removed.
        /// </summary>
        [Parameter(ParameterSetName = "ByIdMap", Mandatory = true, ValueFromPipeline = true)]
        public PSObject Map { get; set; }
        /// <summary>
        /// Removes the log site metadata
        /// </summary>
        protected override ReturnRecord Process()
        {
            Dictionary<string, string> metaData;

            if (Map != null)
            {
                // The converter returns null when the map holds something other than name-value
                // pairs. That case ends the command with InvalidParameter.
                metaData = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metaData == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.InvalidParameter, ErrorCategory.InvalidArgument));
                }
            }
            else
            {
                // Removal is keyed by name only, so the value is left null. Name has already
                // passed the character and 1–64 length checks.
                metaData = new Dictionary<string, string> { { Name, null } };
            }

            // The keys of metaData name the site metadata entries to delete.
            return Proxy.RemoveLogSiteMetadata(metaData, LoggingId);
        }
    }
}
