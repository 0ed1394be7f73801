using System;
using System.Management.Automation;
using Obrotro.Sdk.Proxy.Base;
using Obrotro.Sdk.Proxy.Cmdlets.Base;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
	/// <summary>
    /// <para type="synopsis">Remove a stored obrotro cloud credential profile. </para>
    /// </summary>
	public abstract class ClearXDCredentialsCmdlet : BaseCmdlet
	{
	    /// <para type="description">A credential profile with the given name to remove.</para>
		[Parameter(Mandatory = false)]
		public String ProfileName { get; set; }

		/// <summary>
		/// With ProfileName, only that stored profile is removed. Without it, the three session
		/// globals are cleared instead and the profile store is left as it is.
		/// </summary>
		protected override ReturnRecord ProcessRecordInternal( )
		{
            LocalTrace.Instance.TraceEntryExit("Clear-XDCredentials: Enter");
		    try
		        {
                    // If a profile name is provided, remove that specific profile.

                    if (ProfileName != null)
                        {
                        // When the removed profile is not a ObviNexAuthenticationProfile, it
                        // is still removed but nothing is written.
                        IAuthenticationProfileBase removedProfile = AuthenticationProfileManager.Instance.GetStore("local").RemoveProfile(ProfileName);
                        if(removedProfile != null)
                            {
                            // Remove the stored credentials but also return them.
                            ObviNexAuthenticationProfile xdCredentials = removedProfile as ObviNexAuthenticationProfile;

                            if(xdCredentials != null)
                                WriteObject(XDCredentials.FromAuthProfile(xdCredentials));
                            }
                         else
                   {
                        VerboseWriter("Clear-XDAuthentication: Profile not found");
                        // An unknown name returns ProfileNotFound rather than Success, so callers
                        // can tell it was a no-op.
                        return (ReturnRecord.CreateRecord(AuthStatus.ProfileNotFound, ErrorCategory.InvalidData));
                   }
                    }
                    else
                    {
                        // These are set to null in global scope with AllScope, so every scope sees
                        // the cleared values.
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDStoredCredentials", null, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDSDKProxy", null, ScopedItemOptions.AllScope));
                        SessionState.PSVariable.Set(new PSVariable("GLOBAL:XDAuthToken", null, ScopedItemOptions.AllScope));
                    }

                    return (ReturnRecord.CreateRecord(AuthStatus.Success));
		        }
		    catch (Exception exc)
		        {
                // The inner exception's message is preferred because it usually carries the real
                // cause.
                LocalTrace.Instance.TraceErr(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Clear-XDCredentials: Exception: {0}", exc.InnerException != null ? exc.InnerException.Message : exc.Message));
                return (ReturnRecord.CreateRecord(exc, AuthStatus.ExceptionThrown, ErrorCategory.NotSpecified));
		        }
		    finally
		        {
                LocalTrace.Instance.TraceEntryExit("Clear-XDCredentials: Exit");
		        }
		}
	}
}
