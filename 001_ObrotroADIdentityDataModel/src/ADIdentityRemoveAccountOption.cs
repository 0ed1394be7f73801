/*
 * Data-contract enum with three choices, None, Delete and Disable, serialized by member name under
 * the AdIdentity Definitions namespace.
 */
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "ADIdentityRemoveAccountOption", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public enum ADIdentityRemoveAccountOption
    {
        [EnumMember]
        None,

        [EnumMember]
        Delete,

        [EnumMember]
        Disable,
    }
}
