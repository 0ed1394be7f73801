/*
 * Administrator access is either full or custom, and Undefined is set to int.MaxValue.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
{
    public enum AdministratorAccessType
    {
        Full,
        Custom,
        Undefined = int.MaxValue
    }
}
