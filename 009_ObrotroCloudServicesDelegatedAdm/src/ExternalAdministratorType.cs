/*
 * Kinds of external administrator; User is pinned to 0, so default(ExternalAdministratorType) is
 * User.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
    public enum ExternalAdministratorType
    {
        User = 0,
        Group,
        Undefined = int.MaxValue 
    }
}
