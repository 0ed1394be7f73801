/*
 * Data-contract enum marking an entity as a machine or a catalog.
 */
using System.Runtime.Serialization;


namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract] public enum EntityType {
       [EnumMember] Machine,
       [EnumMember] Catalog
    }
}
