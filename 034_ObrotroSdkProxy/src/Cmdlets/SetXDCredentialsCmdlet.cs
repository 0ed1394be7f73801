using System;
using System.Management.Automation;
using Obrotro.Sdk.Proxy.Base;
using Obrotro.Sdk.Proxy.Cmdlets.Base;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
    /// <summary>
    /// <para type="synopsis">Stores obrotro cloud credentials as a profile in the local profile store and makes them the session's credentials.</para>
    /// </summary>
    public abstract class SetXDCredentialsCmdlet : BaseCmdlet
    {
        /// <para type="description">The kind of credentials.</para>
        [Parameter(Mandatory = true)]
        public SDKProfileType ProfileType { get; set; }

        /// <para type="description">The name the profile is stored under; "Default" when not given.</para>
        [Parameter(Mandatory = false)]
        [Alias("StoreAs")]
        public String ProfileName { get; set; }

        /// <para type="description">The customer the credentials belong to.</para>
        [Parameter(Mandatory = false)]
        public String CustomerId { get; set; }

        /// <para type="description">The API client id.</para>
        [Parameter(Mandatory = false)]
        public String APIKey { get; set; }

        /// <para type="description">The API client secret.</para>
        [Parameter(Mandatory = false)]
        public String SecretKey { get; set; }

        protected override ReturnRecord ProcessRecordInternal()
        {
            using (new ProfileTracer("Set-XDCredentials"))
            {
                // Cloud API credentials are of no use without the customer and both keys.
                if (ProfileType == SDKProfileType.CloudApi &&
                    (string.IsNullOrEmpty(CustomerId) || string.IsNullOrEmpty(APIKey) || string.IsNullOrEmpty(SecretKey)))
                {
                    VerboseWriter("Set-XDCredentials: CloudApi needs CustomerId, APIKey and SecretKey");
                    return ReturnRecord.CreateRecord(AuthStatus.InvalidParameters, ErrorCategory.InvalidArgument);
                }

                try
                {
                    var profile = new XDProfile
                    {
                        ProfileName = string.IsNullOrEmpty(ProfileName) ? "Default" : ProfileName,
                        ProfileType = (ProfileType)ProfileType,
                        Credentials = XDCredentials.FromAuthProfile(new ObviNexAuthenticationProfile { CustomerId = CustomerId, ApiKey = APIKey, SecretKey = SecretKey })
                    }.ToNewProfile();
                    AuthenticationProfileManager.Instance.GetStore("local").NewProfile(profile);
                    SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDStoredCredentials", profile, ScopedItemOptions.AllScope));
                    WriteObject(profile.ProfileName);
                    return ReturnRecord.CreateRecord(AuthStatus.Success);
                }
                catch (Exception exc)
                {
                    LocalTrace.Instance.TraceErr("Set-XDCredentials: Exception: " + exc.Message);
                    return ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified);
                }
            }
        }
    }
}
