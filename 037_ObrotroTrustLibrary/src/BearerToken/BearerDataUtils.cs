/*
 * Decides whether two bearer data objects carry the same authentication, comparing field by field
 * and returning false at the first difference.
 */
using System.Linq;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// This class contains the extentions and utility methods for the Bearer Token
    /// </summary>
    public static class BearerDataUtils
    {
        #region extensions method to bearerData
        /// <summary>
        /// Check is bearer data is equivalent
        /// </summary>    
        internal static bool IsEquivalentAuth(IBearerData bearerData1, IBearerData bearerData2)
        {
            if (!bearerData1.UserId.Equals(bearerData2.UserId, System.StringComparison.OrdinalIgnoreCase)) return false;
            // Principal and OnBehalfOf treat null as empty, so a null value matches an empty
            // string; these and UserId compare ordinally, ignoring case.
            if (!(bearerData1.Principal ?? string.Empty).Equals(bearerData2.Principal ?? string.Empty, System.StringComparison.OrdinalIgnoreCase)) return false;

            // If exactly one User is null they differ; past this check both are null or both are
            // set, so the Oid comparison never dereferences a null User.
            if ((bearerData1.User == null) ^ (bearerData2.User == null)) return false;
            if ((bearerData1.User ?? bearerData2.User) != null)
            {
                if (!bearerData1.User.Oid.Equals(bearerData2.User.Oid, System.StringComparison.OrdinalIgnoreCase)) return false;
            }

            if ((bearerData1.AdminGroups == null) ^ (bearerData2.AdminGroups == null)) return false;
            if ((bearerData1.AdminGroups ?? bearerData2.AdminGroups) != null)
            {
                // Groups must match in count, and no group of the first may be missing from the
                // second; this uses case-sensitive string equality, not the case-insensitive rule
                // above.
                if (bearerData1.AdminGroups.Count != bearerData2.AdminGroups.Count) return false;
                if (bearerData1.AdminGroups.Except(bearerData2.AdminGroups).Any()) return false;
            }
            if (!(bearerData1.OnBehalfOf ?? string.Empty).Equals(bearerData2.OnBehalfOf ?? string.Empty, System.StringComparison.OrdinalIgnoreCase)) return false;

            return true;
        }
        #endregion extensions method to bearerData
    }
}
