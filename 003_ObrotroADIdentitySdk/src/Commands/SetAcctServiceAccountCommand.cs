/*
 * A cmdlet that updates one service account through the parameterized proxy call. It turns the
 * secure secret into a disposable password container, builds a parameters object from the bound
 * values, and writes the returned account to the pipeline only when the call succeeds. Optional
 * values the user left out are passed as null. Because the using block covers both the service
 * call and the output step, the plain password stays available until the result is returned and is
 * disposed right after.
 */
using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Security;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.ADIdentity.Sdk.Commands
{

    [Cmdlet(VerbsCommon.Set, "AcctServiceAccount")]
    [OutputType(typeof(ServiceAccount))]
    public class SetAcctServiceAccountCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Mandatory in the ByID set and can bind from a pipeline object's property, so accounts
        /// piped from another command are updated one by one.
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ByID",
            ValueFromPipelineByPropertyName = true)]
        public Guid ServiceAccountUid { get; set; }

        [Parameter()]
        public string AccountId { get; set; }

        [Parameter()]
        public SecureString AccountSecret { get; set; }

        /// <summary>
        /// The service account SecretExpiryTime will be set using the input DateTime, which will be always be converted to UTC format
        /// </summary>
        [Parameter()]
        public DateTime? SecretExpiryTime { get; set; }

        [Parameter()]
        public string[] Capabilities { get; set; }

        /// <summary>
        /// When given, the display name must be 1 to 128 characters long.
        /// </summary>
        [Parameter()]
        [ValidateLength(1, 128)]
        public string DisplayName { get; set; }

        [Parameter()]
        public string Description { get; set; }

        protected override ReturnRecord Process()
        {
            // The container's plain password is what goes into the parameters; disposing it ends
            // that copy's lifetime once Process returns.
            using (PasswordContainer password = PasswordContainer.FromSecureString(this.AccountSecret))
            {
                var parameters = new SetServiceAccountParameters()
                {
                    ServiceAccountUid  = ServiceAccountUid,
                    AccountId = AccountId,
                    AccountSecret = password.Password,
                    //Convert the input DateTime to UTC if there is an input
                    SecretExpiryTime = SecretExpiryTime?.ToUniversalTime(),
                    Capabilities = Capabilities,
                    LoggingId = LoggingId,
                    DisplayName = DisplayName,
                    Description = Description
                };
                var result = this.Proxy.SetServiceAccountParameterized(out var serviceAccount, parameters);

                // On failure the account is not written, and the record is returned as it came
                // from the proxy.
                if (result.Matches(AdIdentityStatus.Success))
                    WriteObject(serviceAccount);

                return result;
            }

        }

    }
}
