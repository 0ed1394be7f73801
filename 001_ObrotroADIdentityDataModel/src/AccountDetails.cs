namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Extends <see cref="Identity"/> to include <see cref="ADIdentityStatus"/>.
    /// </summary>
    [Serializable]
    [DataContract(Name = "AccountDetails", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.Definitions")]
    public class AccountDetails : Identity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountDetails" /> class.
        /// </summary>
        public AccountDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountDetails"/> class.
        /// </summary>
        /// <param name="identity">Identity details.</param>
        /// <param name="error">Account error.</param>
        public AccountDetails(Identity identity, AccountError error)
            : base(identity)
        {
            // The base constructor copies every Identity field, and this one adds only the error,
            // which may be null.
            this.AccountError = error;
        }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        [DataMember]
        public AccountError AccountError { get; set; }
    }
}
