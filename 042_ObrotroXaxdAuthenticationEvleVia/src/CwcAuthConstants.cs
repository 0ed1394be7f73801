/*
 * Holds the shared names used when building claims: the scheme name, short claim value-type
 * strings, claim type names and a whitelist of validation-result property names. The whitelist
 * feeds a reflection query over IIdentityValidationResult that keeps only properties whose names
 * appear in it. GetProperties runs once, but the Where filter is deferred and re-runs on each
 * enumeration, as GetIdentityClaims does for every request.
 */
using Obrotro.CloudServices.Security.CCAuth;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Obrotro.Xaxd.Authentication.EvleVia
{
    public static class CwcAuthConstants
    {
        public const string Scheme = "CWSAuth";
        /// <summary>
        /// These short value-type strings are used for the custom claims, while GetIdentityClaims
        /// uses full XML Schema type URIs instead.
        /// </summary>
        public const string StringClaimType = "string";
        public const string BoolClaimType = "bool";

        public const string UniversalClaim = "userClaim";
        public const string CustomerIdClaim = "customerId";
        public const string ServiceNameClaim = "serviceName";
        public const string IsSelfServiceClaim = "IsSelf";
        public const string AdministratorClaim = "Administrator";
        public const string AdministratorClaimGroups = "AdministratorGroups";

        public const string RootCustomer = "root";

        /// <summary>
        /// A whitelist of properties that should be added to the claim.
        /// </summary>
        public static readonly string[] PropertiesToAddToClaim = new[] 
        {
            "AdminClaims",
            "AdministratorType",
            "Amr",
            "BearerToken",
            "CustomerId",
            "DirectoryClaims",
            "IsMultiTenantService",
            "UserClaims",
            "UserId",
            "UserName",
            "UserPrincipal"
        };

        /// <summary>
        /// All of the properties in the validation result.
        /// </summary>
        public static readonly IEnumerable<PropertyInfo> ValidationResultProperties = typeof(IIdentityValidationResult).GetProperties().Where(property => PropertiesToAddToClaim.Contains(property.Name));
    }
}
