/*
 * A PowerShell cmdlet that changes an identity pool's settings through the service proxy. It first
 * asks the proxy which operations the service has added. If that query succeeds and reports the
 * parameterized set operation, every setting goes in one parameters object; otherwise the
 * positional call is used, and it carries no service account UIDs. Each optional value travels
 * with a flag that tells the service whether to apply it, so values the user left out are not
 * changed. The updated pool is written to the pipeline only when the final result matches success.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.ADIdentity.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Set, "AcctIdentityPool")]
    [OutputType(typeof(IdentityPool))]
    public class SetAcctIdentityPoolCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Selects the pool by name in the ByName set (1 to 64 characters); it can also bind from a
        /// pipeline object's property.
        /// </summary>
        [Parameter(Mandatory=true,
            Position = 1,
            ParameterSetName = "ByName",
            ValueFromPipelineByPropertyName = true)]
        [ValidateLength(1, 64)]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Selects the pool by UID in the ByID set; the other set's identifier keeps its default
        /// and is still sent.
        /// </summary>
        [Parameter(Mandatory = true,
            ParameterSetName = "ByID")]
        public Guid IdentityPoolUid { get; set; }

        /// <summary>
        /// A null or empty scheme is sent with its flag false, so the pool's current scheme is
        /// kept.
        /// </summary>
        [Parameter(Mandatory=false)]
        [ValidateLength(2, 15)]
        public string NamingScheme { get; set; }

        /// <summary>
        /// Nullable so that leaving it out can be told apart from asking for None; an absent value
        /// is sent as None with its flag false.
        /// </summary>
        [Parameter(Mandatory=false)]
        public ADIdentityNamingScheme? NamingSchemeType { get; set; }

        /// <summary>
        /// Null is rejected and an empty string is allowed, and SetOU tests only for null, so any
        /// supplied OU, even an empty one, is applied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 2048)]
        [ValidateNotNull()]
        public string OU { get; set; }
        
        [Parameter(Mandatory = false)]
        [ValidateLength(2, 255)]
        public string Domain { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter AllowUnicode { get; set; }

        [Parameter(Mandatory = false)]
        public SwitchParameter PassThru { get; set; }

        /// <summary>
        /// Applied only when greater than zero: 5 sets the flag true, while the default 0 or a
        /// negative value leaves the count unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public int StartCount { get; set; }

        [Parameter(Mandatory = false)]
        public Guid? ZoneUid { get; set; }

        /// <summary>
        /// Binding fails if the name contains any of the listed characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 64)]
        [ValidateCharacters("""\/;:#.*?=<>|[]()"'""")]
        public string AzureADSecurityGroupName { get; set; }

        /// <summary>
        /// The Azure AD values have no apply flags and are passed as they are, null when absent.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string AzureADAccessToken { get; set; }

        [Parameter(Mandatory = false)]
        public Guid? AzureADTenantId { get; set; }

        /// <summary>
        /// Reaches the service only through the parameterized path; the positional call has no
        /// place for it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Guid[] ServiceAccountUid { get; set; }

        protected override ReturnRecord Process()
        {
            // The call fills code with the service's added capabilities; code is read only when
            // this result matches success.
            var result = Proxy.GetServiceAddedCapability(out var code);
            IdentityPool pool = null;

            if (result.Matches(ReturnCode.Success))
            {
                // The parameterized call is chosen only when the service lists it among its
                // capabilities.
                if (code.Contains("SetIdentityPoolParameterized"))
                {
                    // Each Set flag mirrors the test the fallback call uses for the same value, so
                    // both paths apply the same subset.
                    var parameters = new SetIdentityPoolParameters()
                    {
                        IdentityPoolName = IdentityPoolName,
                        IdentityPoolUid = IdentityPoolUid,
                        NamingScheme = this.NamingScheme,
                        SetNamingScheme = !string.IsNullOrEmpty(this.NamingScheme),
                        NamingSchemeType = NamingSchemeType ?? ADIdentityNamingScheme.None,
                        SetNamingSchemeType = this.NamingSchemeType.HasValue,
                        StartCount = this.StartCount,
                        SetStartCount = StartCount > 0,
                        Domain = this.Domain,
                        SetDomain = !string.IsNullOrEmpty(this.Domain),
                        OU = this.OU,
                        SetOU = this.OU != null,
                        ZoneUid = this.ZoneUid,
                        SetZoneUid = ZoneUid != null,
                        AzureADSecurityGroupName = AzureADSecurityGroupName,
                        AzureADAccessToken = AzureADAccessToken,
                        AzureADTenantId = AzureADTenantId,
                        ServiceAccountUid = ServiceAccountUid,
                        SetServiceAccountUid = ServiceAccountUid != null,
                        AllowUnicode = AllowUnicode.IsPresent,
                        PassThru = PassThru.IsPresent,
                        LoggingId = LoggingId
                    };
                    result = Proxy.SetIdentityPoolParameterized(out pool, parameters);
                }
                else
                {
                    // Positional fallback with the same values and flags in order, except the
                    // service account UIDs.
                    result = Proxy.SetIdentityPool(out pool,
                        IdentityPoolName,
                        IdentityPoolUid,
                        NamingScheme,
                        !string.IsNullOrEmpty(NamingScheme),
                        NamingSchemeType ?? ADIdentityNamingScheme.None,
                        NamingSchemeType != null,
                        StartCount,
                        StartCount > 0,
                        Domain,
                        !string.IsNullOrEmpty(Domain),
                        OU,
                        OU != null,
                        ZoneUid,
                        ZoneUid != null,
                        AzureADSecurityGroupName,
                        AzureADAccessToken,
                        AzureADTenantId,
                        AllowUnicode.IsPresent,
                        PassThru.IsPresent,
                        LoggingId);
                }
            }

            // On failure, pool is not written and the failing record is returned; this includes a
            // failed capability query, which skips both calls.
            if (result.Matches(AdIdentityStatus.Success))
                WriteObject(pool);

            return result;
        }
    }
}
