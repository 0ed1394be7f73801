/*
 * Lists the four deployment kinds the ACL store code distinguishes.
 */
namespace Obrotro.Xaxd.Cloud.AclStore
{
    public enum DeploymentType
    {
        Stg,
        Bvt,
        Production,
        ObviNex
    }
}
