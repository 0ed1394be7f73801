/*
 * Removes metadata entries from one or more identity pools in a single service call. Pools are
 * named by uid, by name or by pool objects. The entries are named by a single Name or by a Map,
 * and each pairing is its own parameter set. Process collects the pool uids and builds a string
 * dictionary either from Map or from Name alone. It passes both, with the pool name and LoggingId,
 * to Proxy.RemoveAcctIdentityPoolMetadata and returns the service's record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.ADIdentity.Sdk.ObjectMetadata.Commands
{
    [Cmdlet(VerbsCommon.Remove, "AcctIdentityPoolMetadata", DefaultParameterSetName = "ById")]
    public class RemoveAcctIdentityPoolMetadataCommand : LoggingCmdletBase
    {
        #region Parameters

        [Parameter(Mandatory = true, ParameterSetName = "ById", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public Guid IdentityPoolUid { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByName", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string IdentityPoolName { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject", Position = 1, ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", Position = 1, ValueFromPipeline = true)]
        public IdentityPool[] InputObject { get; set; }

        /// <summary>
        /// Used only in the three single-entry sets and limited to 1–64 characters; the Map sets
        /// take Map instead.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #endregion
        protected override ReturnRecord Process()
        {
            List<Guid> poolUids = new List<Guid>();
            // In the name-based sets InputObject is null and IdentityPoolUid is never bound, so
            // the list holds Guid.Empty while IdentityPoolName carries the pool name.
            if (InputObject != null)
            {
                poolUids.AddRange(InputObject.Select(x => x.IdentityPoolUid));
            }
            else
            {
                poolUids.Add(IdentityPoolUid);
            }

            Dictionary<string, string> metadataMap;
            if (Map != null)
            {
                metadataMap = PSObjectToStringDictionaryConverter.Convert(Map);
                // A null result means Map could not be converted to a string dictionary, and the
                // cmdlet stops with DataformatInvalid before anything is sent.
                if (metadataMap == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException(@"Cannot bind parameter 'Map'. Cannot convert value to type ""Dictionary<string, string>""."), ReturnCode.DataformatInvalid,
                        ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // For a single name the entry's value is null; only the key Name is carried to the
                // service.
                metadataMap = new Dictionary<string, string> { { Name, null } };
            }

            return Proxy.RemoveAcctIdentityPoolMetadata(poolUids.ToArray(), IdentityPoolName, metadataMap, LoggingId);
        }
    }

}
