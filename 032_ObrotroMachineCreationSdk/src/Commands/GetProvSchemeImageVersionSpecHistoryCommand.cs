/*
 * Declares the Get cmdlet for image version spec history and changes only how an empty result is
 * reported.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvSchemeImageVersionSpecHistory")]
    [OutputType(typeof(ProvSchemeImageVersionSpecHistory))]
    public class GetProvSchemeImageVersionSpecHistoryCommand : CommonGetCmdletBase
    {
        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public string ProvisioningSchemeName { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public Guid ProvisioningSchemeUid { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public Guid ImageVersionSpecUid { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public Guid ImageVersionSpecHistoryUid { get; set; }

        /// <summary>
        /// If the caller narrowed the query to one scheme by name or uid, an empty result becomes a
        /// Success record that carries new copies of the original format items and other data. If
        /// neither was given, the original status is returned unchanged. For example, querying by
        /// name for a scheme with no history yields Success rather than the base status.
        /// </summary>
        protected override ReturnRecord StatusWhenNoRecordsAreReturned(ReturnRecord status)
        {
            if (!string.IsNullOrEmpty(this.ProvisioningSchemeName) || this.ProvisioningSchemeUid != Guid.Empty)
            {
                ReturnRecord successStatus = ReturnRecord.CreateRecord(ReturnCode.Success);
                successStatus.FormatItems = status.FormatItems.ToArray();
                successStatus.OtherData = status.OtherData.ToDictionary(kv => kv.Key, kv => kv.Value);
                status = successStatus;
            }
            return status;
        }
    }
}
