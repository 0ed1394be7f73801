using System.Management.Automation;
using System;

using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.Host.Sdk.ObjectMetadata.Commands
{
    /// <summary>
    /// Adds or sets one or more metadata key-value pairs on the hypervisorConnection(s).
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "HypHypervisorConnectionMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Metadata))]
    public class AddHypHypervisorConnectionMetadataCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets the UID of the hypervisorConnection to set metadata on.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByIdMap)]
        public Guid HypervisorConnectionUid { get; set; }

        /// <summary>
        /// Gets or sets the name of the hypervisorConnection to set metadata on.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByNameMap)]
        public string HypervisorConnectionName { get; set; }

        /// <summary>
        /// Gets or sets an array of hypervisorConnections to set metadata on.
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipeline = true, ParameterSetName = Parameters.Where.ByInputObjectMap)]
        public HypervisorConnection[] InputObject { get; set; }

        /// <summary>
        /// Gets or sets the name of the metadata key to set.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [AliasAttribute("Property")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value to use for the metadata key.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ById)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByName)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObject)]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the name/value metadata key pairs to set on the hypervisorConnection.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByIdMap, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByNameMap, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = Parameters.Where.ByInputObjectMap, ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        /// <summary>
        /// Processes this command.
        /// </summary>
        /// <returns>Returns an object indicating the command processed as expected or an error was returned.</returns>
        protected override ReturnRecord Process()
        {
            // One list serves both cases: every object piped or passed as InputObject, or the
            // single bound UID.
            var uids = new List<Guid>();
            if (InputObject != null)
            {
                // Each input object adds its UID, so an array of three connections sends three
                // UIDs in one proxy call.
                uids.AddRange(InputObject.Select(x => x.HypervisorConnectionUid));
            }
            else
            {
                // In the by-name sets this UID was never bound and stays Guid.Empty, so the
                // service must pick the target from the connection name instead.
                uids.Add(this.HypervisorConnectionUid);
            }

            Dictionary<string, string> metadataDict;
            // Map only binds in the *Map parameter sets, so a non-null Map means the single Name
            // and Value pair was not supplied.
            if (Map != null)
            {
                // A null result means the object could not be read as string pairs, which ends the
                // whole pipeline rather than skipping one item.
                metadataDict = PSObjectToStringDictionaryConverter.Convert(Map);
                if (metadataDict == null)
                {
                    // Can not convert the PSObject to string dictionary
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException("Cannot bind parameter 'Map'. Cannot convert value to type \"Dictionary<string, string>\"."), ReturnCode.ArgumentBadValue, ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                metadataDict = new Dictionary<string, string>();
                // AllowEmptyString lets an empty value through the length check, so a key can be
                // stored with an empty string.
                metadataDict[Name] = Value;
            }

            Dictionary<string, string> setMetadata;
            // Passing false here marks this as an add call, in contrast to a set call on the same
            // proxy method.
            var returnCheck = this.Proxy.SetHypHypervisorConnectionMetadata(out setMetadata, uids.ToArray(), HypervisorConnectionName, metadataDict, false, this.LoggingId);

            // The returned pairs are written only on success; on failure the return record alone
            // carries the error.
            if (returnCheck.IsSuccess)
            {
                // One Metadata object is written per pair the service reports as set, which may
                // differ from the pairs requested.
                foreach (var kvp in setMetadata.ToList())
                {
                    WriteObject(new Metadata
                    {
                        Property = kvp.Key,
                        Value = kvp.Value
                    });
                }
            }

            return returnCheck;
        }
    }
}
