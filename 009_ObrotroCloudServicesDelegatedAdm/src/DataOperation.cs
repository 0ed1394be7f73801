/*
 * Kind of data change; the default value 0 means Create, not Undefined.
 */
namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models
{
    public enum DataOperation
    {
        Create,
        Update, 
        Delete,
        Undefined = int.MaxValue
    }
}
