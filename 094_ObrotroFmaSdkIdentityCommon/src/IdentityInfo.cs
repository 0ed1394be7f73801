/*
 * Classifies identity strings as a SID, a user principal name or a SAM account name, and records
 * them on user or machine objects. Text that SecurityIdentifier can parse counts as a SID.
 * GetIdentityType checks for an at sign before trying that parse. Both FillIdentityInfo overloads
 * route through it and set one identity field plus the matching flag in PropertiesFetched.
 */
using System.Collections.Generic;
using System.Security;
using System.Security.Principal;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.Fma.Sdk.Identity.Common
{
    public static class IdentityInfo
    {
        /// <summary>
        /// Sorts each input into exactly one of two new lists and keeps input order. For SIDs the
        /// stored text is the normalized sid.Value rather than the raw input. Non-SID inputs, null
        /// included, are kept unchanged.
        /// </summary>
        public static void SplitIdentityList(IEnumerable<string> identities, out List<string> nonSidIdentities, out List<string> sidIdentities)
        {
            sidIdentities = new List<string>();
            nonSidIdentities = new List<string>();

            foreach (var identity in identities)
            {
                SecurityIdentifier sid = null;
                try
                {
                    sid = new SecurityIdentifier(identity);
                }
                catch
                {
                    StaticLogHelper.TraceMsg("IdentityInfo.SplitIdentityList identity '{0}' is not a sid", identity ?? "null");
                }

                if (sid != null)
                {
                    sidIdentities.Add(sid.Value);
                }
                else
                {
                    nonSidIdentities.Add(identity);
                }
            }
        }

        public static IdentityType GetIdentityType(string identity)
        {
            // Any string containing an at sign is treated as a UPN without a SID parse being
            // tried, so the order of these checks decides the outcome.
            if (identity.Contains("@"))
            {
                return IdentityType.Upn;
            }

            try
            {
                var sid = new SecurityIdentifier(identity);
                return IdentityType.Sid;
            }
            catch
            {
                StaticLogHelper.TraceMsg("IdentityInfo.GetIdentityType identity '{0}' is not a sid - returning SamName.", identity ?? "null");
                // Anything that is neither a UPN nor a parseable SID falls back to SamName.
                return IdentityType.SamName;
            }
        }

        public static void FillIdentityInfo(string identity, ref User user)
        {
            switch (GetIdentityType(identity))
            {
                case IdentityType.SamName:
                    user.SamName = identity;
                    user.PropertiesFetched |= UserProperties.SamName;
                    break;
                case IdentityType.Upn:
                    user.PrincipalName = identity;
                    user.PropertiesFetched |= UserProperties.PrincipalName;
                    break;
                case IdentityType.Sid:
                    user.Sid = new SecurityIdentifier(identity).Value;
                    user.PropertiesFetched |= UserProperties.Sid;
                    break;
            }
        }

        /// <summary>
        /// Machines have no UPN branch, so an identity containing an at sign leaves the machine and
        /// its flags unchanged.
        /// </summary>
        public static void FillIdentityInfo(string identity, ref Machine machine)
        {
            switch (GetIdentityType(identity))
            {
                case IdentityType.SamName:
                    machine.SamName = identity;
                    machine.PropertiesFetched |= MachineProperties.SamName;
                    break;
                case IdentityType.Sid:
                    machine.Sid = new SecurityIdentifier(identity).Value;
                    machine.PropertiesFetched |= MachineProperties.Sid;
                    break;
            }
        }
    }
}
