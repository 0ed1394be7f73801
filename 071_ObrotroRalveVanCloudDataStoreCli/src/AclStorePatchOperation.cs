namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// Operations for patching an access control list store
/// </summary>
public enum AclStorePatchOperation
{
    /// <summary>
    /// Values are fixed numbers, so reordering would change the meaning of stored or sent
    /// operations.
    /// </summary>
    Add = 0,
    Remove = 1,
    Replace = 2
}
