/*
 * How a customer signs in; the default value 0 is Obrotro, not Undefined.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Customers
{
    public enum CustomerLoginType
    {
        Obrotro,
        ExternalAAD,
        Undefined = int.MaxValue
    }
}
