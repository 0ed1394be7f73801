using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk.Commands
{


    /// <summary>
    /// Create new VMs in a provisioning scheme.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "ProvVM")]
    [OutputType(typeof(Guid), typeof(PSCustomObject))]
    public class NewProvVMCommand : LongRunningJobCmdlet
    {
        /// <summary>
        /// Parameterset that includes the name of the provisioning scheme
        /// </summary>
        protected const string ParameterSetByName = "ByName";
        /// <summary>
        /// Parameterset that includes the UID of the provisioning scheme
        /// </summary>
        protected const string ParameterSetByUid = "ByUid";
        /// <summary>
        /// Parameterset that includes the name of the provisioning scheme and the SID of the AD account
        /// </summary>
        protected const string ParameterSetBySchemeNameAndAccountSid = "SchemeByNameAccountBySid";
        /// <summary>
        /// Parameterset that includes the UID of the provisioning scheme and the name of the AD account
        /// </summary>
        protected const string ParameterSetBySchemeUidAndAccountName = "SchemeByUiAccountByName";

        /// <summary>
        /// Name of the Provisioning Scheme.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetBySchemeNameAndAccountSid, Mandatory = true)]
        public string ProvisioningSchemeName { get; set; }

        /// <summary>
        /// UID of the Provisioning Scheme.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetBySchemeUidAndAccountName, Mandatory = true)]
        [StringToGuidConverter]
        public System.Guid ProvisioningSchemeUid { get; set; }

        /// <summary>
        /// <para type="description">
        /// Name of the Active Directory Account to be used for this VM. The AD Accounts must have been created already. You may specify this as the AD account's UPN or as an object created by Get-AcctIdentityPool. See examples for further details.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetBySchemeUidAndAccountName, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByName, Mandatory = true)]
        [PSObjectToADAccountConverter()]
        [ValidateCount(1, int.MaxValue)]
        public string[] ADAccountName { get; set; }

        /// <summary>
        /// <para type="description">
        /// SID of the Active Directory Account to be used for this VM. The AD Account must be free.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetBySchemeNameAndAccountSid, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSetByUid, Mandatory = true)]
        [ValidateCount(1, int.MaxValue)]
        public string[] ADAccountSid { get; set; }

        /// <summary>
        /// Gets or sets whether to use fast build.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter FastBuild { get; set; }

        /// <summary>
        /// Gets or sets the network mapping.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull()]
        public Hashtable NetworkMapping { get; set; }

        /// <summary>
        /// Gets or sets whether to automatically assign virtual LAN IDs.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AutoAssignVLAN { get; set; }

        /// <summary>
        /// Gets or sets the security group(s).
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] SecurityGroup { get; set; }

        /// <summary>
        /// Max machines that a helper VM can provision.
        /// </summary>
        [Parameter]
        public int MachinesPerAssistant { get; set; }

        /// <summary>
        /// Max number of helper VMs that can be run in parallel.
        /// </summary>
        [Parameter]
        public int MaxAssistants { get; set; }

        /// <summary>
        /// Whether to allow this cmdlet to run asynchronously. When enabled, this cmdlet outputs the GUID for the job which was run. Use the Get-ProvTask cmdlet to get the status of an async job.
        /// </summary>
        [Parameter()]
        public override SwitchParameter RunAsynchronously { get; set; }

        /// <summary>
        /// When using RunAsynchronously, whether to automatically remove a completed job.
        /// </summary>
        [Parameter]
        public override SwitchParameter PurgeJobOnSuccess { get; set; }

        /// <summary>
        /// See: <see cref="LongRunningJobCmdlet.CreateJob"/>
        /// </summary>
        protected override (ReturnRecord, Guid) CreateJob()
        {
            // Stays empty unless the service starts a task, so every early return reports no job
            // to track.
            Guid taskId = Guid.Empty;
            NetworkMap[] netMaps;
            // Network mappings are resolved before anything is sent, so a bad mapping fails the
            // command without contacting the service for a task.
            ReturnRecord result = CmdletSupport.ResolveRequestedNetworkConnections(NetworkMapping, VerboseWriter, this, out netMaps);
            if (!result.IsSuccess)
            {
                return (result, taskId);
            }
            // Collects the resolved folder part of each security group path; it stays empty when
            // SecurityGroup is omitted or empty.
            List<string> securityGroupsUids = new List<string>();

            if (SecurityGroup != null && SecurityGroup.Any())
            {
                // if the user has specified the security group, validate them
                foreach (string securityGroupPath in SecurityGroup)
                {
                    string hunitName;
                    string hunitDirectory;
                    // Each path must resolve to a hosting unit folder; the first one that fails
                    // ends the command with its status and no task is created.
                    result = CmdletSupport.GetPathStatus(this, VerboseWriter, securityGroupPath, MachineCreationStatus.SecurityGroupPathResolutionFailed, MachineCreationStatus.SecurityGroupPathMustSpecifyHostingUnitFolder, out hunitName, out hunitDirectory);
                    if (!result.Matches(MachineCreationStatus.Success))
                    {
                        return (result, taskId);
                    }
                    // Only the directory part is forwarded; the hosting unit name from the path is
                    // not used here.
                    securityGroupsUids.Add(hunitDirectory);
                }
            }

            // The service reports optional capabilities by name, so the request shape is chosen
            // per server rather than fixed.
            result = Proxy.GetServiceAddedCapability(out string[] caps);
            if (result.Matches(ReturnCode.Success))
            {
                // Only the parameterized call carries security groups, VLAN auto-assignment and
                // the assistant limits; an older service gets none of these.
                if (caps.Contains("ParameterizedNewVM"))
                {
                    result = Proxy.NewVmParameterized(out taskId, new NewVmParameters()
                    {
                        ProvSchemeName = ProvisioningSchemeName,
                        ProvSchemeUid = ProvisioningSchemeUid,
                        AdAccount = ADAccountName,
                        AdAccountSid = ADAccountSid,
                        NetworkMaps = netMaps,
                        AutoAssignVLAN = AutoAssignVLAN,
                        SecurityGroups = securityGroupsUids.ToArray(),
                        MachinesPerAssistant = MachinesPerAssistant,
                        MaxAssistants = MaxAssistants,
                    }, LoggingId);
                }
                else
                {
                    // This older call takes no account SIDs, security groups or assistant limits,
                    // but it is the only path that passes FastBuild.
                    result = Proxy.NewVm(out taskId, ProvisioningSchemeName, ProvisioningSchemeUid, ADAccountName, FastBuild, netMaps, LoggingId);
                }
            }
            else
            {
                // A failed capability query is returned as is, with an empty task id.
                return (result, taskId);
            }

            return (result, taskId);
        }
    }
}
