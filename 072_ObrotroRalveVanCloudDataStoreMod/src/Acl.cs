namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Adds the source the acl was read from to the slim form.
    /// </summary>
    public class Acl : AclSlim
    {
        /// <summary>
        /// Indicates where the acl belongs too
        /// </summary>
        public Origin Origin { get; set; }
    }
}
