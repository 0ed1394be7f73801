/*
 * Names seven store kinds, from ACL and audit stores to policy stores.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public enum StoreTypes
    {
        Acl,
        Audit,
        Blob,
        Database,
        Document,
        Secret,
        Policy
    }
}
