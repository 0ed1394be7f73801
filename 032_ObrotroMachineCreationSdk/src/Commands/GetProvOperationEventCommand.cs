/*
 * Declares a PowerShell Get cmdlet for operation events. PowerShell checks its filter parameters
 * against fixed value sets. CommonGet adds a "$Locale" entry to the arguments dictionary and then
 * hands all arguments to CommonGetCmdletBase for the shared retrieval.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.ServiceModel;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvOperationEvent")]
    [OutputType(typeof(OperationEvent))]
    public class GetProvOperationEventCommand : CommonGetCmdletBase
    {
        /// <summary>
        /// Value-type parameters such as this one and LinkedObjectUid hold 0 or Guid.Empty when not
        /// supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public long EventRecordId { get; set; }

        /// <summary>
        /// ValidateSet makes PowerShell reject any value outside the listed names before the cmdlet
        /// code runs.
        /// </summary>
        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateSet("Error", "Warning")]
        public String EventCategory { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateSet("Critical", "Urgent", "Significant", "Important")]
        public String EventSeverity { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateSet("Mcs", "AzureRmPlugin", "GcpPlugin", "AwsEc2Plugin")]
        public String EventSource { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateSet("ImageManagement", "ProvisioningSchemeManagement", "ProvisioningVmManagement", "PowerManagement", "ResourceManagement", "ConfigurationManagement", "PreflightCheck", "None")]
        public String OperationType { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public String OperationTargetType { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
		[ValidateSet("ProvisioningScheme")]
        public String LinkedObjectType { get; set; }

        [Parameter(Mandatory = false)]
        [FilterParameterAttribute]
        public Guid LinkedObjectUid { get; set; }

        /// <summary>
        /// Unlike the other parameters, Locale has no FilterParameterAttribute; it reaches the base
        /// only through the "$Locale" argument.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Locale { get; set; }

        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // A null, empty or whitespace Locale falls back to the current thread's culture name,
            // for example "en-US". The indexer overwrites any earlier "$Locale" entry.
            arguments["$Locale"] = string.IsNullOrWhiteSpace(this.Locale) ? System.Threading.Thread.CurrentThread.CurrentCulture.Name : this.Locale;
            return base.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }

    }
}
