namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// Permissions that can be granted through an access control list
/// </summary>
public enum AclPermission
{
    /// <summary>
    /// The numeric values are part of the stored or sent form, so existing members must keep their
    /// numbers and new ones must be appended.
    /// </summary>
    Read = 0,
    Write = 1,
    Delete = 2,
    Flush = 3,
    Create = 4,
    Remove = 5,
    Update = 6,
    Clear = 7,
    Enumerate = 8,
    Search = 9,
    Associate = 10,
    Dissociate = 11,
    Enqueue = 12,
    Dequeue = 13,
    Lease = 14,
    Alias_Read = 15,
    Alias_Create = 16,
    Alias_Remove = 17,
    Alias_Enumeration = 18,
    Setting_Read = 19,
    Setting_Write = 20,
    Setting_Remove = 21
}
