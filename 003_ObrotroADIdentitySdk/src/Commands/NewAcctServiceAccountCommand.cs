namespace Obrotro.ADIdentity.Sdk.Commands
{
    using System;
    using System.Management.Automation;
    using System.Security;
    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// New-AcctServiceAccount command implementation for AD Identity Service.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "AcctServiceAccount")]
    [OutputType(typeof(ServiceAccount))]
    public class NewAcctServiceAccountCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Gets or sets service account identity provider type.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateSet("AzureAD", "ActiveDirectory")]
        public string IdentityProviderType { get; set; }

        /// <summary>
        /// Gets or sets service account identity provider identifier. For example, tenant id or domain name.
        /// </summary>
        [Parameter(Mandatory = true)]
        public string IdentityProviderIdentifier { get; set; }

        /// <summary>
        /// Gets or sets service account identity(e.g. service principal client id or a username).
        /// </summary>
        [Parameter(Mandatory = true)]
        public string AccountId { get; set; }

        /// <summary>
        /// Gets or sets service account secret(e.g. client secret or a password).
        /// </summary>
        [Parameter(Mandatory = true)]
        public SecureString AccountSecret { get; set; }

        /// <summary>
        /// Gets or sets service account secret expiry time.
        /// </summary>
        [Parameter(Mandatory = true)]
        public DateTime SecretExpiryTime { get; set; }

        /// <summary>
        /// Gets or sets service account capabilities.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] Capabilities { get; set; }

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
        /// Gets or sets service account display name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 128)]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"'")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets service account description.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// Perform the command processing.
        /// </summary>
        protected override ReturnRecord Process()
        {
           // Unwraps the SecureString into a plain password for the request; the using block
           // scopes that container, so its Password is read only inside this block.
           using (var accSecret = Obrotro.Xaxd.Utils.Strings.PasswordContainer.FromSecureString(AccountSecret))
            {
                // Every field goes through one parameterized call, with no capability check like
                // the one in the pool command.
                var parameters = new NewServiceAccountParameters()
                {
                    IdentityProviderType = this.IdentityProviderType,
                    IdentityProviderIdentifier = this.IdentityProviderIdentifier,
                    AccountId = this.AccountId,
                    AccountSecret = accSecret.Password,
                    SecretExpiryTime = this.SecretExpiryTime,
                    Capabilities = this.Capabilities,
                    Scope = this.Scope,
                    TenantId = this.TenantId,
                    LoggingId = this.LoggingId,
                    DisplayName = this.DisplayName,
                    Description = this.Description,
                };

                // Assigned by the out parameter and written to the pipeline only when the call
                // succeeds.
                ServiceAccount serviceAccount;
                // The call is made inside the using block because the parameters hold the
                // unwrapped secret taken from the container.
                var result = this.Proxy.NewServiceAccountParameterized(out serviceAccount, parameters);

                // On failure nothing is written to the pipeline and the caller relies on the
                // returned record.
                if (result.Matches(AdIdentityStatus.Success))
                {
                    WriteObject(serviceAccount);
                }

                // Returning from inside the using block still disposes the password container
                // after the result has been captured.
                return result;
            }
        }
    }
}
