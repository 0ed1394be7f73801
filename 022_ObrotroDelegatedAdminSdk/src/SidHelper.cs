using System;
using System.Security.Principal;
using Obrotro.Fma.Sdk;
using Obrotro.Fma.Sdk.Platform.Abstractions;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Provides helper methods for translating SIDs and names into canonical (SID) or friendly (name only) form.</summary>
    public static class SidHelper
    {
        /// <summary>Translate a user's name to their SID</summary>
        /// <param name="name">Text representation of the user's name</param>
        /// <returns>A string containing the user's SID (security identifier) or null if the conversion fails</returns>
        /// <exception cref="ArgumentNullException">If <paramref name="name"/> is null.</exception>
        public static string ConvertNameToSid(string name)
        {
            // A null name is rejected at once. An unresolvable name gives null, not an exception.
            if (name == null)
                throw new ArgumentNullException("name");

            // If the name looks like an SID (see AD Windows 2000 Technical Reference), check it first
            if (name.StartsWith("S-", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // This returns the SID in its normalised string form. A malformed SID string
                    // falls through to account-name lookup.
                    return new SecurityIdentifier(name).Value;
                }
                catch (ArgumentException)
                {
                    // Bad SID format, fall thru to other name formats
                }
            }

            // Now assume name is of the form "DOMAIN\Username", "username@domain" or "username"
            try
            {
                // A name that cannot be mapped or parsed gives null. Callers must handle a null
                // SID.
                return ((IIdentityReference)NTAccountSidFactory.BuildNTAccount(name)).Translate(typeof(SecurityIdentifier)).Value;
            }
            catch (IdentityNotMappedException)
            {
                return null;
            }
            catch (System.Security.SecurityException)
            {
                // Can happen if the name cannot be resolved
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>Translate a user's SID to their name</summary>
        /// <param name="sid">Text representation of the user's SID</param>
        /// <returns>A string containing the user's name in the form DOMAIN\Name, or null if the conversion fails</returns>
        public static string ConvertSidToName(string sid)
        {
            // On failure , assign the original string back to the result
            var retVal = sid;
            try
            {
                // Any failure below leaves retVal as the input SID, so callers always get a
                // displayable string.
                var account = (IIdentityReference) NTAccountSidFactory.BuildSecurityIdentifier(sid);
                var id = account.Translate(typeof(NTAccount));
                if (id.Value != null)
                {
                    retVal = id.Value;

                    // Remove the domain if it is set to AzureAD\\
                    var index = retVal.IndexOf('@');
                    if (index > 0)
                    {
                        retVal = retVal.Substring(0, index);
                    }
                }
            }
            catch (IdentityNotMappedException)
              {}
            catch(System.Security.SecurityException)
            {
                // Can happen if the SID cannot be resolved.
            }
            catch (ArgumentException)
            {}

            return retVal;
        }
    }
}
