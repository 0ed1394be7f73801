/*
 * Sets metadata on one or more identity pools in a single service call. Pools are named by uid, by
 * name or by pool objects. The entries are given by a Name and Value pair or by a Map, and each
 * pairing is its own parameter set. Process collects the pool uids and builds a string dictionary
 * from Map or from Name and Value. It passes them, with the pool name and LoggingId, to
 * Proxy.SetAcctIdentityPoolMetadata and returns the service's record.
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
    [Cmdlet(VerbsCommon.Set, "AcctIdentityPoolMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Dictionary<string, string>))]
    public class SetAcctIdentityPoolMetadataCommand : LoggingCmdletBase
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
        /// Needed only in the single-entry sets and limited to 1–64 characters; the Map sets carry
        /// their names inside Map.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateLength(1, 64)]
        public string Name { get; set; }

        /// <summary>
        /// Paired with Name in the single-entry sets and capped at 1000 characters.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ById")]
        [Parameter(Mandatory = true, ParameterSetName = "ByName")]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObject")]
        [AllowEmptyString]
        [ValidateLength(1, 1000)]
        public string Value { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "ByIdMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByNameMap", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, ParameterSetName = "ByInputObjectMap", ValueFromPipeline = true)]
        public PSObject Map { get; set; }

        #endregion

        protected override ReturnRecord Process()
        {
            List<Guid> poolUids = new List<Guid>();
            // In the name-based sets InputObject is null and IdentityPoolUid stays unbound, so
            // Guid.Empty is sent alongside IdentityPoolName. With three pool objects, the list
            // holds their three uids in input order.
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
                // A null conversion result stops the cmdlet with DataformatInvalid before the
                // service is called.
                if (metadataMap == null)
                {
                    ThrowTerminatingError(SdkErrorRecord.CreateErrorRecord(new ParameterBindingException(@"Cannot bind parameter 'Map'. Cannot convert value to type ""Dictionary<string, string>""."), ReturnCode.DataformatInvalid,
                        ErrorCategory.InvalidArgument, null));
                }
            }
            else
            {
                // Name "Env" with Value "Prod" gives the one-entry map {Env: Prod}.
                metadataMap = new Dictionary<string, string> { { Name, Value } };
            }
            Dictionary<string, string> failedMap;
            // All uids go in one call alongside IdentityPoolName, which is null in the uid and
            // object sets.
            return Proxy.SetAcctIdentityPoolMetadata(out failedMap, poolUids.ToArray(), IdentityPoolName, metadataMap, true, LoggingId);
        }
    }

}
