namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Model that represents an identity to be used by a service consoditioned by identity pool information.  
    /// It is used to mutate an ADAccount and doesn't require service specific context.  It is suitable 
    /// for importing and exporting identities.  The pool context will be provided by the calling service.
    /// </summary>
    [Serializable]
    [DataContract(Name = "IdentityInPool", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class IdentityInPool : Identity
    {
        /// <summary>
        /// Gets or sets the explitly provided name of the identity pool controling the identity
        /// </summary>
        [DataMember]
        public string IdentityPoolName { get; set; }

        /// <summary>
        /// Gets or sets the UID of the identity pool controling the identity
        /// </summary>
        [DataMember]
        public Guid IdentityPoolUid { get; set; }
    }
}
