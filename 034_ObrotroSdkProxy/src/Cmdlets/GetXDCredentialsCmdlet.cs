/*
 * Reads credential profiles from the local profile store and writes them as XDCredentials, whose
 * API and secret keys come out protected. With no ProfileName, every stored ObviNex profile is
 * listed. With a name, that profile is also made the session's credentials before it is written.
 * Any failure becomes a ReturnRecord, which BaseCmdlet turns into an error record.
 */
using System;
using System.Linq;
using System.Management.Automation;
using Obrotro.Sdk.Proxy.Base;
using Obrotro.Sdk.Proxy.Cmdlets.Base;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
    /// <summary>
    /// <para type="synopsis">Gets stored obrotro cloud credential profiles.</para>
    /// </summary>
    public abstract class GetXDCredentialsCmdlet : BaseCmdlet
    {
        /// <para type="description">The profile to get; it also becomes the session's credentials. Without it every stored profile is listed.</para>
        [Parameter(Mandatory = false)]
        public String ProfileName { get; set; }

        protected override ReturnRecord ProcessRecordInternal()
        {
            using (new ProfileTracer("Get-XDCredentials"))
            {
                try
                {
                    var store = AuthenticationProfileManager.Instance.GetStore("local");
                    // The test is for null only, so an empty name is looked up like any other name
                    // and does not list all profiles.
                    if (ProfileName == null)
                    {
                        // OfType skips stored profiles of other kinds, and passing true enumerates
                        // the array so each profile becomes its own pipeline object.
                        WriteObject(store.GetProfiles().OfType<ObviNexAuthenticationProfile>().Select(XDCredentials.FromAuthProfile).ToArray(), true);
                        return ReturnRecord.CreateRecord(AuthStatus.Success);
                    }

                    if (!(store.GetProfile(ProfileName) is ObviNexAuthenticationProfile profile))
                    {
                        VerboseWriter("Get-XDCredentials: Profile not found");
                        return ReturnRecord.CreateRecord(AuthStatus.ProfileNotFound, ErrorCategory.ObjectNotFound);
                    }

                    // The session variable gets the stored profile with its keys as kept in the
                    // store; only the object written to the pipeline has protected keys.
                    SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDStoredCredentials", profile, ScopedItemOptions.AllScope));
                    WriteObject(XDCredentials.FromAuthProfile(profile));
                    return ReturnRecord.CreateRecord(AuthStatus.Success);
                }
                catch (Exception exc)
                {
                    LocalTrace.Instance.TraceErr("Get-XDCredentials: Exception: " + exc.Message);
                    return ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified);
                }
            }
        }
    }
}
