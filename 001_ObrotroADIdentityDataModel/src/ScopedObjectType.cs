namespace Obrotro.ADIdentity.DataModel
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Scoped object types.
    /// </summary>
    [DataContractAttribute(Name = "ScopedObjectType", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.DataModel")]
    [Description("thumbprint=pOqc5amCneMUmFsCMUTn/jhBddT2VzHgOaQsiV/TW6k=")]
    public enum ScopedObjectType
    {
        /// <summary>
        /// Identity Pool.
        /// </summary>
        [EnumMember]
        IdentityPool,

        /// <summary>
        /// Service account.
        /// </summary>
        [EnumMember]
        ServiceAccount
    }
}
