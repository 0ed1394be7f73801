/*
 * Lists the five regions the ACL store code distinguishes.
 */
namespace Obrotro.Xaxd.Cloud.AclStore
{
    public enum Region
    {
        Public,
        Eu,
        Ap,
        Jp,
        Us
    }
}
