/*
 * Lists the three value types a policy parameter can take.
 */
namespace Obrotro.Xaxd.Cloud.AclStore
{
    public enum PolicyParameterType
    {
        String,
        Number,
        Boolean
    }
}
