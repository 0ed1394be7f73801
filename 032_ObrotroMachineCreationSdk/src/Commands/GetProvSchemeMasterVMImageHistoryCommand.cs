/*
 * Declares the Get cmdlet for master image history and adjusts both the query arguments and the
 * returned images. CommonGet adds a "$ShowAll" entry when the switch is set. It also splits a
 * MasterImageVM filter, through NormalizeImagePath, into a partial path and an optional
 * "$HostingUnitName" argument. PerformClientSideConversion turns each returned image path back
 * into an escaped provider path under the hosting units root. StatusWhenNoRecordsAreReturned
 * reports Success for empty results scoped to one scheme.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Filtering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.ServiceModel;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "ProvSchemeMasterVMImageHistory")]
    [OutputType(typeof(VMImage))]
    public partial class GetProvSchemeMasterVMImageHistoryCommand : CommonGetCmdletBase
    {
        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public string ProvisioningSchemeName { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public Guid ProvisioningSchemeUid { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public string MasterImageVM { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public Guid VMImageHistoryUid { get; set; }

        [FilterParameterAttribute]
        [Parameter(Mandatory = false)]
        public string ImageStatus { get; set; }

        /// <summary>
        /// ShowAll has no FilterParameterAttribute and reaches the base only through the "$ShowAll"
        /// argument.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter ShowAll { get; set; }

        protected override ReturnRecord CommonGet(out int totalAvailableResultCount, out object[] records, string operationName, Dictionary<string, object> arguments, Dictionary<string, object> variables, string[] propertyList, int skip, int maximumResultCount, bool returnTotalAvailableResultCount)
        {
            // Passing -ShowAll:$false leaves IsPresent false, so no entry is added.
            if (this.ShowAll.IsPresent && this.ShowAll == true)
            {
                arguments["$ShowAll"] = string.Empty;
            }

            // Only a MasterImageVM key already in the arguments is rewritten. Its value is
            // replaced by the partial path, and the hosting unit name is added only when it is
            // non-empty.
            if (arguments.ContainsKey("MasterImageVM"))
            {
                var imagePath = NormalizeImagePath(arguments["MasterImageVM"].ToString());
                arguments["MasterImageVM"] = imagePath.PartialImagePath;
                if (!string.IsNullOrEmpty(imagePath.HostingUnitName))
                {
                    arguments["$HostingUnitName"] = imagePath.HostingUnitName;
                }
            }

            return base.CommonGet(out totalAvailableResultCount, out records, operationName, arguments, variables, propertyList, skip, maximumResultCount, returnTotalAvailableResultCount);
        }

        protected override object[] PerformClientSideConversion(object[] values)
        {
            var hostingUnitsPrefix = this.ConstructHostingUnitsPrefix();
            foreach (var value in values)
            {
                var vmImageHistory = value as VMImage;
                if (vmImageHistory != null && !string.IsNullOrEmpty(vmImageHistory.MasterImageVM))
                {
                    // Slashes become backslashes and leading backslashes are dropped before the
                    // prefix is joined. For example, with prefix XDHyp:\HostingUnits\ the value
                    // /vm1/disk.vhd becomes vm1\disk.vhd and then
                    // XDHyp:\HostingUnits\vm1\disk.vhd, which is escaped next.
                    vmImageHistory.MasterImageVM = hostingUnitsPrefix + vmImageHistory.MasterImageVM.Replace("/", "\\").TrimStart("\\".ToCharArray());
                    // Quoting the Path is very much necessary otherwise if it contains some special characters Powershell cmdlets will misbehave.
                    // The problem is PowerShell itself and we need to add these escape characters to ensure powershell doesn't get confused.
                    vmImageHistory.MasterImageVM = Obrotro.Host.Sdk.ProviderHelper.PowerShellEscapeName(vmImageHistory.MasterImageVM);
                }
            }

            return base.PerformClientSideConversion(values);
        }

        /// <summary>
        /// Carries the two results of NormalizeImagePath that CommonGet reads.
        /// </summary>
        private struct ImagePath
        {
            public string PartialImagePath;
            public string HostingUnitName;
        }

        /// <summary>
        /// An empty result for a query scoped by scheme name or uid becomes a Success record with
        /// copied format items and other data; otherwise the status is returned unchanged.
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

        /// <summary>
        /// Uses the root of the first drive of the Obrotro.Hypervisor provider. It falls back to
        /// XDHyp:\ when there is no session state, no such drive or no such provider. HostingUnits\
        /// is appended in every case, so a root of XDHyp:\ gives XDHyp:\HostingUnits\.
        /// </summary>
        private string ConstructHostingUnitsPrefix()
        {
            string hostingUnitsPrefix = "XDHyp:\\";
            if (this.SessionState != null)
            {
                try
                {
                    var variable = this.SessionState.Drive.GetAllForProvider("Obrotro.Hypervisor");
                    if (variable != null && variable.Count > 0)
                    {
                        hostingUnitsPrefix = variable[0].Root;
                    }
                }
                catch (ProviderNotFoundException)
                {
                    hostingUnitsPrefix = "XDHyp:\\";
                }
            }

            return hostingUnitsPrefix + "HostingUnits\\";
        }
    }
}
