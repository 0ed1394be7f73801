namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// Kinds of access control list entries
/// </summary>
public enum DataStoreAclType
{
    /// <summary>
    /// None is zero, so an unset field reads as None.
    /// </summary>
    None = 0,
    Customer = 1,
    Service = 2,
    User = 3
}
