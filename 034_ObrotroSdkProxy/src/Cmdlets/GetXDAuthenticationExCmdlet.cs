using System;
using System.Management.Automation;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrotro.Sdk.Proxy.Base;
using Obrotro.Sdk.Proxy.Cmdlets.Base;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
    /// <summary>
    /// <para type="synopsis">Obtains a bearer token for a credential profile from the trust service and sets $XDAuthToken, $XDSDKProxy and $XDSDKAuth.</para>
    /// The profile is the named stored profile, else the serialised profile Get-XDAuthentication passes
    /// in $XDSerialCredentials, else the stored "Default" profile. The trust service address is read
    /// from the XDTrustServiceUrl environment variable (default http://127.0.0.1:5080/trust); the
    /// token is asked for with POST {url}/{customerId}/tokens, sending the client id and secret, or
    /// the current bearer token to exchange, and comes back as {"token": ...}.
    /// </summary>
    public abstract class GetXDAuthenticationExCmdlet : BaseCmdlet
    {
        private const string TrustUrlVariable = "XDTrustServiceUrl";
        private const string DefaultTrustUrl = "http://127.0.0.1:5080/trust";

        /// <para type="description">Overrides the profile's customer.</para>
        [Parameter(Mandatory = false)]
        public String CustomerId { get; set; }

        /// <para type="description">A bearer token to exchange for a new one.</para>
        [Parameter(Mandatory = false)]
        public String BearerToken { get; set; }

        /// <para type="description">The stored profile to authenticate with.</para>
        [Parameter(Mandatory = false)]
        public String ProfileName { get; set; }

        /// <para type="description">N/A</para>
        [Parameter(Mandatory = false)]
        public String ServiceProfileName { get; set; }

        /// <para type="description">N/A</para>
        [Parameter(Mandatory = false)]
        [ValidateSet("Commercial", "Japan", "USGovernment", IgnoreCase = true)]
        public String EnvironmentName { get; set; }

        /// <para type="description">N/A</para>
        [Parameter(Mandatory = false)]
        public SwitchParameter Staging { get; set; }

        protected override ReturnRecord ProcessRecordInternal()
        {
            using (new ProfileTracer("Get-XDAuthenticationEx"))
            {
                try
                {
                    var serial = SessionState.PSVariable.GetValue("XDSerialCredentials") as string;
                    var profile = !string.IsNullOrEmpty(ProfileName) || serial == null
                        ? AuthenticationProfileManager.Instance.GetStore("local").GetProfile(string.IsNullOrEmpty(ProfileName) ? "Default" : ProfileName) as ObviNexAuthenticationProfile
                        : JsonConvert.DeserializeObject<ObviNexAuthenticationProfile>(serial);
                    if (profile == null && string.IsNullOrEmpty(BearerToken))
                    {
                        VerboseWriter("Get-XDAuthenticationEx: Profile not found");
                        return ReturnRecord.CreateRecord(AuthStatus.ProfileNotFound, ErrorCategory.ObjectNotFound);
                    }

                    if (profile?.ProfileType == ObviNexProfileType.OnPrem)
                    {
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDSDKAuth", "OnPrem", ScopedItemOptions.AllScope));
                        return ReturnRecord.CreateRecord(AuthStatus.Success);
                    }

                    var customerId = string.IsNullOrEmpty(CustomerId) ? profile?.CustomerId : CustomerId;
                    if (string.IsNullOrEmpty(customerId))
                    {
                        return ReturnRecord.CreateRecord(AuthStatus.InvalidParameters, ErrorCategory.InvalidArgument);
                    }

                    var request = string.IsNullOrEmpty(BearerToken)
                        ? new JObject { ["clientId"] = profile.ApiKey, ["clientSecret"] = profile.SecretKey }
                        : new JObject { ["token"] = BearerToken };
                    var trust = new Uri((Environment.GetEnvironmentVariable(TrustUrlVariable) ?? DefaultTrustUrl).TrimEnd('/') + "/");
                    VerboseWriter("Get-XDAuthenticationEx: asking " + trust + " for a token of customer " + customerId);
                    using (var http = new HttpClient())
                    using (var response = http.PostAsync(new Uri(trust, Uri.EscapeDataString(customerId) + "/tokens"),
                               new StringContent(request.ToString(), Encoding.UTF8, "application/json")).GetAwaiter().GetResult())
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            VerboseWriter("Get-XDAuthenticationEx: trust service answered " + (int)response.StatusCode);
                            return ReturnRecord.CreateRecord(AuthStatus.AuthenticationFailed, ErrorCategory.AuthenticationError);
                        }

                        var token = (string)JObject.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult())["token"];
                        // The proxy address starts with the customer id, which Get-XDAuthentication reads back.
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDAuthToken", token, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDSDKProxy", customerId + "." + trust.Authority, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDSDKAuth", string.IsNullOrEmpty(BearerToken) ? "CloudApi" : "CloudMC", ScopedItemOptions.AllScope));
                    }

                    return ReturnRecord.CreateRecord(AuthStatus.Success);
                }
                catch (HttpRequestException exc)
                {
                    return ReturnRecord.CreateRecord(exc, AuthStatus.CommunicationsError, ErrorCategory.ConnectionError);
                }
                catch (Exception exc)
                {
                    LocalTrace.Instance.TraceErr("Get-XDAuthenticationEx: Exception: " + exc.Message);
                    return ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified);
                }
            }
        }
    }
}
