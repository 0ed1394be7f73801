namespace Obrotro.ADIdentity.Sdk.Commands
{
    using System;
    using System.Linq;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// New-AcctIdentityPool command implementation for AD Identity Service.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "AcctIdentityPool", DefaultParameterSetName = ParameterSetDomainJoined)]
    [OutputType(typeof(IdentityPool))]
    public class NewAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Default parameter set, so a call with neither Domain/OU nor WorkgroupMachine binds here
        /// and the domain parameters stay available.
        /// </summary>
        protected const string ParameterSetDomainJoined = "Domained";
        /// <summary>
        /// Selected only by WorkgroupMachine, which is mandatory in this set; Domain and OU belong
        /// to the other set, so they cannot be combined with WorkgroupMachine.
        /// </summary>
        protected const string ParameterSetNonDomainJoined = "NoDomain";

        /// <summary>
        /// Gets or sets identity pool name.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Gets or sets naming scheme.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(2, 15)]
        public string NamingScheme { get; set; }

        /// <summary>
        /// Gets or sets naming scheme type.
        /// </summary>
        [Parameter(Mandatory = false)]
        public ADIdentityNamingScheme NamingSchemeType { get; set; }

        /// <summary>
        /// Gets or sets OU.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetDomainJoined, Mandatory = false)]
        [ValidateLength(0, 2048)]
        [ValidateNotNull]
        public string OU { get; set; }

        /// <summary>
        /// Gets or sets domain.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetDomainJoined, Mandatory = false)]
        [ValidateLength(2, 255)]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets a switch parameter to enable or disable Unicode encoding for AD account names in the identity pool. If specified server will allow Unicode encoding for AD account names in the identity pool.
        /// </summary>
        [Parameter(Mandatory = false)]
        public SwitchParameter AllowUnicode { get; set; }

        /// <summary>
        /// Gets or sets a boolean value indicating if this pool has machines that will be managed by a Workgroup
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNonDomainJoined, Mandatory = true)]
        public SwitchParameter WorkgroupMachine { get; set; }

        /// <summary>
        /// Gets or sets the machine identity type. Available options are ActiveDirectory, Workgroup, HybridAzureAD and AzureAD
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateSet("ActiveDirectory", "Workgroup", "HybridAzureAD", "AzureAD")]
        public string IdentityType { get; set; }

        /// <summary>
        /// Gets or sets the machine device management type.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateSet("None", "Intune", "IntuneWithObrotroTags")]
        public string DeviceManagementType { get; set; }

        /// <summary>
        /// Gets or sets startCount.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, int.MaxValue)]
        public int StartCount { get; set; }

        /// <summary>
        /// Gets or sets scope.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] Scope { get; set; }

        /// <summary>
        /// Gets or sets tenant Id if the invoker is a service principal (i.e. Virtual Apps and Desktops Service). Accounts under the created pool can then be consumed only by the same tenant.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? TenantId { get; set; }

        /// <summary>
        /// Gets or sets the zone id.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Gets or sets the security group name for hybrid azure ad joined machines.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string AzureADSecurityGroupName { get; set; }

        /// <summary>
        /// Gets or sets the AzureADAccessToken.
        /// <remarks> Not for external use.</remarks>
        /// </summary>
        [Parameter(Mandatory = false)]
        public string AzureADAccessToken { get; set; }

        /// <summary>
        /// Gets or sets the AzureADTenantId.
        /// <remarks> Not for external use.</remarks>
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid? AzureADTenantId { get; set; }

        /// <summary>
        /// Gets or sets the list of Uids of service accounts to attach with this identity pool.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public Guid[] ServiceAccountUid { get; set; }

        /// <summary>
        /// Perform the command processing.
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Asks the service what it supports before choosing a call, so this command can still
            // reach a service that only knows the older positional method.
            var result = Proxy.GetServiceAddedCapability(out var capabilities);

            // Stays null unless a create call succeeds; it is written out only on success.
            IdentityPool pool = null;
            // If the capability query fails, no create call is made and its failure record is
            // returned unchanged.
            if (result.Matches(ReturnCode.Success))
            {
                // The capability name must match the service's string exactly; if it is absent,
                // the older call below is used.
                if (capabilities.Contains("NewIdentityPoolParameterized"))
                {
                    // Only the parameterized call carries tenant, zone, workgroup, identity type,
                    // device management, Azure AD and service account values.
                    var parameters = new NewIdentityPoolParameters()
                    {
                        IdentityPoolName = this.IdentityPoolName,
                        NamingScheme = this.NamingScheme,
                        NamingSchemeType = this.NamingSchemeType,
                        Domain = this.Domain,
                        OU = this.OU,
                        AllowUnicode = AllowUnicode,
                        StartCount = StartCount,
                        Scope = Scope,
                        LoggingId = LoggingId,
                        TenantId = TenantId,
                        ZoneUid = ZoneUid,
                        WorkgroupMachine = WorkgroupMachine,
                        IdentityType = IdentityType,
                        DeviceManagementType = DeviceManagementType,
                        AzureADSecurityGroupName = AzureADSecurityGroupName,
                        AzureADAccessToken = AzureADAccessToken,
                        AzureADTenantId = AzureADTenantId,
                        ServiceAccountUid = ServiceAccountUid,
                    };

                    result = this.Proxy.NewIdentityPoolParameterized(out pool, parameters);
                }
                else
                {
                    // This older call has no slots for TenantId, ZoneUid, WorkgroupMachine,
                    // IdentityType, DeviceManagementType, the Azure AD values or
                    // ServiceAccountUid, so any of them supplied here are dropped without an
                    // error.
                    result = this.Proxy.NewIdentityPool(
                    out pool,
                    this.IdentityPoolName,
                    this.NamingScheme,
                    this.NamingSchemeType,
                    this.Domain,
                    this.OU,
                    this.AllowUnicode,
                    this.StartCount,
                    this.Scope,
                    this.LoggingId);
                }
            }

            // Success is checked with AdIdentityStatus, while the capability query is checked with
            // ReturnCode; the two results are tested against different success values.
            if (result.Matches(AdIdentityStatus.Success))
            {
                // Writes a single pool to the pipeline, and only when creation succeeded.
                WriteObject(pool);
            }

            // The record is returned in every case, so failures are reported through it rather
            // than thrown here.
            return result;
        }
    }
}
