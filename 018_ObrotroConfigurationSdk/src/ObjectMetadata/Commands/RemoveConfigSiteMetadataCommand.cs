using System;
using System.Collections.Generic;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Configuration.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Deletes metadata associated with the RalveVan site.
    /// </summary>
    /// <para type="link">Get-ConfigSiteMetadata</para>
    /// <para type="link">Set-ConfigSiteMetadata</para>
    [Cmdlet(VerbsCommon.Remove, "ConfigSiteMetadata", DefaultParameterSetName = "ByName")]
    public class RemoveConfigSiteMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Name of the metadata to be deleted.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Hashtable to hold one or more pairs of a metadata property name and its associated value.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ByMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #region Command Logic
        /// <summary>
        /// The site needs no identifier parameter; only the metadata names to delete are taken.
        /// </summary>
        protected override ReturnRecord Process()
        {
            Dictionary<string, string> eliminateDictionary;
            if (Map == null)
            {
                // The single name goes in as a null-valued pair, matching what the Map form
                // produces.
                eliminateDictionary = new Dictionary<string, string> { { Name, null } };
            }
            else
            {
                // A failed conversion stops the command with a terminating InvalidArgument error.
                eliminateDictionary = PSObjectToStringDictionaryConverter.Convert(Map);
                if (eliminateDictionary == null)
                {
                    // convert Map failed
                    ThrowTerminatingError(
                        SdkErrorRecord.CreateErrorRecord(
                            new ParameterBindingException(
                                "Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."),
                            ReturnCode.DataStructureConversionFailed, ErrorCategory.InvalidArgument, null));
                }
            }

            // The site is addressed by a one-element array holding Guid.Empty, since no site
            // identifier is ever bound.
            var retMessage = Proxy.RemoveConfigSiteMetadata(new List<Guid> { Guid.Empty }.ToArray(),
                null, eliminateDictionary, LoggingId);
            return retMessage;
        }
        #endregion
    }
}
