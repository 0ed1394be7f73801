using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The customer B2 update model.
    /// </summary>
    public sealed class CustomerB2UpdateModel
    {
        /// <summary>
        /// Gets or sets the tri product sku that is requested for evaluation - This will later be mapped to corresponding xd product /tri items on the receiver side
        /// </summary>
        /// <value>
        /// The request on tri/xd product sku.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string RequestedTriSku { get; set; }

        /// <summary>
        /// Gets or sets the answers for customer b2 questions.
        /// </summary>
        /// <value>
        /// The answers for customer B2 questions.
        /// </value>
        [Sanitize]
        [Collection(MaxLength = 10)]
        public IList<CustomerB2QuestionResponse> Answers { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CustomerB2UpdateModel Sample
        {
            get
            {
                // An empty Answers list passes the collection rule, which sets only a maximum of
                // 10 entries.
                CustomerB2UpdateModel customerB2UpdateModel = new CustomerB2UpdateModel
                {
                    RequestedTriSku = "xdtechpreview",
                    Answers = new List<CustomerB2QuestionResponse> ()
                };

                return customerB2UpdateModel;
            }
        }
    }
}
