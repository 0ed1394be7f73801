namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    using System;

    /// <summary>
    /// Result model for Create Customer methods.
    /// </summary>
    public sealed class CustomerCreateResult
    {
        /// <summary>
        /// Gets or sets identifier of the customer.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets external customer (organization) identifier.
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// Gets or sets created timestamp.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        /// <summary>
        /// Gets or sets last updated timestamp.
        /// </summary>
        public DateTime? UpdatedDate { get; set; }

        /// <summary>
        /// Gets or sets timestamp when object was logically deleted.
        /// </summary>
        public DateTime? DeletedDate { get; set; }

        /// <summary>
        /// Documentation sample; all three timestamps are local DateTime.Now, including
        /// DeletedDate.
        /// </summary>
        internal static CustomerCreateResult Sample
        {
            get
            {
                return new CustomerCreateResult()
                {
                    Id = "xyz",
                    OrgId = "xyz",
                    CreatedDate = System.DateTime.Now,
                    UpdatedDate = System.DateTime.Now,
                    DeletedDate = System.DateTime.Now,
                };
            }
        }
    }
}
