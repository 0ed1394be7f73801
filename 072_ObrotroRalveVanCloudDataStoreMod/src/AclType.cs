namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// The type of identity that the acl belongs to
    /// If none is specified, then the acl cannot be stored in the Acl data store
    /// When specified, it is then validated that the id belongs to the right identity provider
    /// </summary>
    public enum AclType
    {
        /// <summary>
        /// None is the default, so an acl with no type set is never persisted.
        /// </summary>
        None, //Do not persist in ACL store
        Customer, //BearerJwt customer
        Service, //BearerJwt service
        User //BearerJwt user
    }
}
