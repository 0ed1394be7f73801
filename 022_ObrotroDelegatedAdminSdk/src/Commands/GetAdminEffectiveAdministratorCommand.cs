/*
 * Finds the administrators that effectively apply to a name. It first reads the administrator
 * record with that name to learn its identity type and identity. If that read is denied or finds
 * nothing, it falls back to the SID the name resolves to. A SID identity is expanded to the user's
 * own SID plus group SIDs, and enabled administrators whose Sid is in that set are queried. Any
 * other identity is matched exactly on UserIdentity. Matching records have their IDs converted to
 * names before they are written.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    [Cmdlet(VerbsCommon.Get, "AdminEffectiveAdministrator")]
    [OutputType(typeof(Administrator))]
    public class GetAdminEffectiveAdministratorCommand : WcfCmdletBase
    {
        [Parameter(Mandatory = true, Position = 1, ValueFromPipeline = true)]
        public string Name { get; set; }

        protected override ReturnRecord Process()
        {
            // Names the two fields read from the single result below and is passed with the first
            // lookup.
            var extraProps = new[] { "UserIdentityType", "UserIdentity" };

            var ret = Proxy.CommonGet(out int _, out object[] output, "GetAdministrator",
                new Dictionary<string, object> { { "Name", Name } }, null,
                extraProps, 0, 1, false);
            UserIdentityType userIdentityType;
            string userIdentity;

            // Only a successful call with exactly one record takes this branch. A success with
            // zero or several records matches neither condition below, so the else returns that
            // record and writes nothing.
            if (ret.IsSuccess && output.Length == 1)
            {
                var administrator = (Administrator)output[0];
                userIdentityType = administrator.UserIdentityType;
                userIdentity = administrator.UserIdentity;
            }
            else if (ret.Matches(ReturnCode.PermissionDenied)
                     || ret.Matches(ReturnCode.ObjectDoesNotExist))
            {
                userIdentityType = UserIdentityType.Sid;
                userIdentity = SidHelper.ConvertNameToSid(Name);
                // A name that yields no SID cannot be expanded, so the command reports
                // ObjectDoesNotExist instead of querying.
                if (String.IsNullOrEmpty(userIdentity))
                {
                    return ReturnRecord.CreateRecord(ReturnCode.ObjectDoesNotExist);
                }

                // else : fall through - try to find an administrator with the SID
            }
            else
            {
                return ret;
            }

            // look up the user groups by SID
            Dictionary<string, object> filterDictionary;
            Dictionary<string, object> filterValues;

            if (userIdentityType == UserIdentityType.Sid)
            {
                // LookupUserSids returns null only for a null input. That can happen when the
                // record read above had no UserIdentity.
                var sids = LookupUserSids(userIdentity);
                if (sids == null)
                {
                    return ReturnRecord.CreateRecord(ReturnCode.ObjectDoesNotExist);
                }

                // The $sids placeholder in the filter text is bound through filterValues. The
                // dictionary key must match the placeholder exactly, including the dollar sign.
                filterDictionary = new Dictionary<string, object>
                {
                    {
                        "Filter", "Enabled -eq $true -and Sid -in $sids"
                    }
                };
                filterValues = new Dictionary<string, object>
                {
                    { "$sids", sids }
                };
            }
            else
            {
                filterDictionary = new Dictionary<string, object>
                {
                    {
                        "Filter", "Enabled -eq $true -and UserIdentity -eq $userIdentity"
                    }
                };
                filterValues = new Dictionary<string, object>
                {
                    { "$userIdentity", userIdentity }
                };
            }

            // The second query passes Int32.MaxValue where the first passed 1, so every matching
            // administrator comes back, not just one.
            ret = Proxy.CommonGet(out int _, out output, "GetAdministrator",
                filterDictionary, filterValues, null, 0, Int32.MaxValue, false);
            if (ret.IsSuccess)
            {
                IdentityHelper.ConvertAdministratorIdsToNames(output);
                // The true flag enumerates the array, so each administrator reaches the pipeline
                // as its own object.
                WriteObject(output, true);
            }

            return ret;
        }

        /// <summary>
        /// Returns the user's SID followed by every group SID from its Windows token, so one user
        /// in two groups yields three SIDs. It falls back to a one-element array holding the input
        /// SID when no UPN is found, when not on Windows, or when a principal, security or access
        /// exception occurs.
        /// </summary>
        private static string[] LookupUserSids(string sid)
        {
            if (sid == null)
            {
                return null;
            }

            var single = new[] { sid };

            string upn;
            try
            {
                upn = ConvertSidToUpn(sid);
            }
            catch (System.DirectoryServices.AccountManagement.PrincipalException)
            {
                return single;
            }

            if (upn == null)
            {
                return single;
            }

            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return single;
            }

            try
            {
                // Building a WindowsIdentity from a UPN gives a token whose User and Groups supply
                // the SIDs. The using block disposes the token on both return paths.
                using (var windowsIdentity = new WindowsIdentity(upn))
                {
                    var sids = new List<string>();
                    if (windowsIdentity.User != null)
                    {
                        sids.Add(windowsIdentity.User.Value);
                    }
                    if (windowsIdentity.Groups != null)
                    {
                        sids.AddRange(windowsIdentity.Groups.Select(g => g.Value));
                    }

                    return sids.ToArray();
                }
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            return single;
        }

        /// <summary>
        /// Searches the current domain for a user with this SID and returns its UPN. It returns
        /// null off Windows or when no user matches. A PrincipalException is not caught here;
        /// LookupUserSids handles it.
        /// </summary>
        private static string ConvertSidToUpn(string sid)
        {
            if (sid == null)
            {
                return null;
            }

            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return null;
            }

            using (var context = new System.DirectoryServices.AccountManagement.PrincipalContext
                     (System.DirectoryServices.AccountManagement.ContextType.Domain))
            {
                var user = System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(context,
                    System.DirectoryServices.AccountManagement.IdentityType.Sid, sid);
                if (user == null)
                {
                    return null;
                }

                if (String.IsNullOrEmpty(user.UserPrincipalName))
                {
                    var parts = user.DistinguishedName.Split(new[] { ",DC=" }, StringSplitOptions.None);
                    var domainName = parts.Length <= 1 ? String.Empty : String.Join(".", parts, 1, parts.Length - 1);
                    return user.SamAccountName + "@" + domainName;
                }

                return user.UserPrincipalName;
            }
        }
    }
}
