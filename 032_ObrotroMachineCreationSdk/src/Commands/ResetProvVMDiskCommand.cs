using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Host;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{
    /// <summary>
    ///     <para type="synopsis">
    ///         Resets identity, or OS disks of virtual machines whose ProvisioningType is set to PVS.
    ///     </para>
    /// </summary>
    /// <example>
    ///     <para>
    ///         Reset the identity disk of a virtual machines.
    ///     </para>
    ///     <para>
    ///         This example resets the identity disk of a specified virtual machine.
    ///     </para>
    /// </example>
    /// <example>
    ///     <para>
    ///         Reset the OS disk of a virtual machines.
    ///     </para>
    ///     <para>
    ///         This example resets the OS disk of a specified virtual machine.
    ///     </para>
    /// </example>
    [Cmdlet(VerbsCommon.Reset, "ProvVMDisk", SupportsShouldProcess = true,
        ConfirmImpact = ConfirmImpact.High)]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class ResetProvVMDiskCommand : LongRunningJobCmdlet
    {
        #region Parameter Sets

        /// <summary>
        /// Each scheme identifier is paired with exactly one of OS or Identity. This makes the two
        /// disk switches mutually exclusive and one of them required.
        /// </summary>
        protected const string ParameterSetByProvSchemeNameOSDisk = "ByProvSchemeNameOSDisk";

        protected const string ParameterSetByProvSchemeNameIdentityDisk = "ByProvSchemeNameIdentityDisk";


        protected const string ParameterSetByProvSchemeUidOSDisk = "ByProvSchemeUidOSDisk";

        protected const string ParameterSetByProvSchemeUidIdentityDisk = "ByProvSchemeUidIdentityDisk";

        #endregion

        /// <summary>
        /// These flags persist for the whole cmdlet instance, so a "Yes to All" or "No to All"
        /// answer covers every later pipeline record without prompting again.
        /// </summary>
        private bool yesToAll;

        private bool noToAll;

        /// <summary>
        ///     <para type="description">
        ///         Specifies the name of an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameOSDisk, Mandatory = true, Position = 1,
            ValueFromPipelineByPropertyName = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameIdentityDisk, Mandatory = true, Position = 1,
            ValueFromPipelineByPropertyName = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the Uid of an existing provisioning scheme.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidOSDisk, Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidIdentityDisk, Mandatory = true, Position = 1)]
        [StringToGuidConverter]
        public Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Specifies the names of the virtual machines whose provisioning disks are to be reset.
        ///     </para>
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNull]
        [ProvisionedVirtualMachineArrayToStringArray]
        public string[] VMName { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         This field is used by the Long Running Job Framework.
        ///     </para>
        /// </summary>
        [Parameter]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Parameter to specify that the OS disk is to be reset.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameOSDisk, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidOSDisk, Mandatory = true)]
        public SwitchParameter OS { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         Parameter to specify that the identity disk is to be reset.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameIdentityDisk, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidIdentityDisk, Mandatory = true)]
        public SwitchParameter Identity { get; set; }


        /// <summary>
        ///     <para type="description">
        ///         Parameter to specify if identity info like host name, joined domain and user password to be reset. This parameter
        ///         is applicable only for identity disk type only since OS disk reset will always reset the Identity info.
        ///     </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByProvSchemeNameIdentityDisk, Mandatory = false)]
        [Parameter(ParameterSetName = ParameterSetByProvSchemeUidIdentityDisk, Mandatory = false)]
        public SwitchParameter ResetIdentityInfo { get; set; }

        /// <summary>
        ///     <para type="description">
        ///         This field is used by the Long Running Job Framework.
        ///     </para>
        /// </summary>
        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { set; get; }

        /// <summary>
        ///     Force the operation if ConfirmImpact preference is set to High.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        public SwitchParameter Force { get; set; }

        #region Private

        /// <summary>
        /// The order of these choices fixes the indices 0 to 3 that ShouldContinueExtended checks.
        /// Reordering them changes what each answer does.
        /// </summary>
        private readonly ChoiceDescription yesChoice =
            new ChoiceDescription("&Yes", "Continue with only the next step of the operation.");

        private readonly ChoiceDescription yesToAllChoice =
            new ChoiceDescription("Yes to &All", "Continue with all the steps of the operation.");

        private readonly ChoiceDescription noChoice =
            new ChoiceDescription("&No", "Skip this operation and proceed with the next operation.");

        private readonly ChoiceDescription noToAllChoice =
            new ChoiceDescription("No to A&ll", "Skip this operation and all subsequent operations.");

        /// <summary>
        /// Shared by the log output and the confirmation prompt. The fallback keeps the text
        /// readable when VMName is unbound.
        /// </summary>
        private string VMNameDisplayString => string.Join(", ", VMName ?? new[] {"(null)"});

        #endregion

        /// <summary>
        /// Runs only after Process has confirmed. The service reports its extra capabilities, and
        /// the parameterized reset is used only when it advertises that capability.
        /// </summary>
        protected override ValueTuple<ReturnRecord, Guid> CreateJob()
        {
            VerboseWriter("Resetting disks " + VMNameDisplayString);
            if (string.IsNullOrEmpty(ProvisioningSchemeName))
                VerboseWriter("Provisioning scheme by UID " + ProvisioningSchemeUid);
            else
                VerboseWriter("Provisioning scheme by Name " + ProvisioningSchemeName);

            var jobId = Guid.Empty;

            string[] serviceAdded;
            var getAddedCapRet = Proxy.GetServiceAddedCapability(out serviceAdded);

            ReturnRecord ret;
            // If the capability query fails, its own record is returned and no reset is attempted.
            if (getAddedCapRet.Matches(ReturnCode.Success))
            {
                if (serviceAdded.Contains("ParameterizedResetVMDisk"))
                {
                    // Without the OS switch the Identity set was bound, so everything that is not
                    // OS is treated as Identity.
                    var isOsDisk = OS.IsPresent && OS.ToBool();
                    var diskType = isOsDisk ? "OS" : "Identity";
                    var resetInfo = ResetIdentityInfo.IsPresent && ResetIdentityInfo.ToBool();
                    // RefreshAll is the inverse of ResetIdentityInfo. An OS reset never binds that
                    // switch, so it always sends RefreshAll true.
                    var refreshAll = !resetInfo;
                    var resetIdentityParam = isOsDisk ? "" : " with ResetIdentityInfo " + resetInfo;
                    VerboseWriter("Start to reset " + diskType + " disks" + resetIdentityParam);

                    ret = Proxy.ResetVMDisksParameterized(out jobId, new ResetProvVMDiskParameters
                    {
                        ProvSchemeName = ProvisioningSchemeName,
                        ProvSchemeUid = ProvisioningSchemeUid,
                        Names = VMName,
                        DiskType = diskType,
                        RefreshAll = refreshAll
                    }, LoggingId);
                }
                else
                {
                    // Older services get the call without parameters, which resets the OS disk
                    // even when Identity was requested.
                    VerboseWriter("Start to reset OS disks by default");
                    ret = Proxy.ResetVMDisks(out jobId, ProvisioningSchemeName, ProvisioningSchemeUid, VMName,
                        LoggingId);
                }
            }
            else
            {
                return (getAddedCapRet, jobId);
            }

            return (ret, jobId);
        }

        /// <summary>
        /// Confirmation happens before the base job flow, so a declined reset returns Success
        /// without creating a job.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // The confirmation text uses the same rule as CreateJob: anything that is not OS is
            // the identity disk.
            var diskTypeToConfirm = OS.IsPresent && OS.ToBool() ? "OS" : "identity";

            if (!ConfirmShouldProceed(
                string.Format(
                    "Do you want to reset the {0} disk for '{1}'?  WARNING: This operation is not recoverable!",
                    diskTypeToConfirm, VMNameDisplayString), "Reset-ProvVMDisk"))
            {
                VerboseWriter("Not proceeding to reset disks");
                return ReturnRecord.CreateRecord(ReturnCode.Success);
            }

            VerboseWriter("Calling ResetProvVMDiskCommand.Process()");
            return base.Process();
        }


        /// <summary>
        ///     Evaluates the confirmation choice logic, switch checks to display the confirmation choice.
        /// </summary>
        /// <param name="query">
        ///     The text displayed to the user when SupportShouldProcess is true and the user has not specified the -Confirm
        ///     switch parameter.
        /// </param>
        /// <param name="caption">
        ///     The text displayed to the user when the operation is confirmed in the textual name of the
        ///     operation.
        /// </param>
        /// <returns>
        ///     True if the user specifies yes.  False on abort (No).
        /// </returns>
        private bool ConfirmShouldProceed(string query, string caption)
        {
            // WhatIf is handled by ShouldProcess, which only describes the action and returns
            // false, so nothing runs.
            var WhatIfPresentAndSet = MyInvocation.BoundParameters.ContainsKey("WhatIf") &&
                                      ((SwitchParameter) MyInvocation.BoundParameters["WhatIf"]).ToBool();
            var ForcePresentAndSet = Force.IsPresent && Force.ToBool();
            var ConfirmPresentAndNotSet = MyInvocation.BoundParameters.ContainsKey("Confirm") &&
                                          !((SwitchParameter) MyInvocation.BoundParameters["Confirm"]).ToBool();
            // Any other ConfirmPreference value still prompts here, because the cmdlet is declared
            // High impact.
            var ConfirmImpactPrefIsNone = (ConfirmImpact) SessionState.PSVariable.GetValue("ConfirmPreference") ==
                                          ConfirmImpact.None;


            // Checked first so that Force or Confirm:$false can never turn a WhatIf run into a
            // real reset.
            if (WhatIfPresentAndSet)
                return ShouldProcess(VMNameDisplayString, caption);

            //If we have specified -Force, ConfirmImpact is None, or -Confirm is False, then consider this ShouldProcess 
            return ForcePresentAndSet || ConfirmPresentAndNotSet || ConfirmImpactPrefIsNone ||
                   ShouldContinueExtended(query, caption, true, ref yesToAll, ref noToAll);
        }

        /// <summary>
        ///     Prompts for a choice; hasSecurityImpact makes No the default choice.
        /// </summary>
        private bool ShouldContinueExtended(string query, string caption, bool hasSecurityImpact, ref bool yesToAll,
            ref bool noToAll)
        {
            // A sticky answer from an earlier record short-circuits the prompt.
            if (yesToAll) return true;
            if (noToAll) return false;

            var choices = new Collection<ChoiceDescription>
            {
                yesChoice,
                yesToAllChoice,
                noChoice,
                noToAllChoice
            };
            // The default index is 2 (No) when hasSecurityImpact is true. This call always passes
            // true, so pressing Enter declines.
            var choicenum = Host.UI.PromptForChoice(caption, query, choices, hasSecurityImpact ? 2 : 0);

            if (choicenum == 1) yesToAll = true;
            if (choicenum == 3) noToAll = true;

            // Only Yes (0) and Yes to All (1) proceed; No, No to All, or any other index declines.
            return choicenum == 0 || choicenum == 1;
        }
    }
}
