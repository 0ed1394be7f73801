/*
 * Data-contract enum of identity states. SidWrapper.ToString writes the state as its integer, so
 * the member order fixes the stored values: Error 0, Available 1, InUse 2, Tainted 3.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obrotro.ADIdentity.DataModel
{
    [DataContract(Name = "ADIdentityState", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    [Description("thumbprint=S2S/Jf1pTKMLMr0l4nDXJXjzoOdpO1buGHJo3WSusnQ=")]
    public enum ADIdentityState
    {
        [EnumMember]
        Error,

        [EnumMember]
        Available,

        [EnumMember]
        InUse,

        [EnumMember]
        Tainted
    }
}
