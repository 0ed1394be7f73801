/*
 * String constants naming policy set identity kinds, spelled exactly like the first three
 * AccessScopeType members.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
{
    public static class PolicySetIdentityType
    {
        public const string Admin = "Admin";

        public const string Service = "Service";

        public const string Connector = "Connector";

    }
}
