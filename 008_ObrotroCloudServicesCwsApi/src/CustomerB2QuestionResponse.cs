using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The customer B2 question response.
    /// </summary>
    public sealed class CustomerB2QuestionResponse
    {
        /// <summary>
        /// Gets or sets the question id.
        /// </summary>
        /// <value>
        /// The question id.
        /// </value>
        [Sanitize]
        [MaxLength(11)]
        public string QuestionId { get; set; }

        /// <summary>
        /// Gets or sets the answer.
        /// </summary>
        /// <value>
        /// The answer.
        /// </value>
        [Sanitize]
        [MaxLength(1)]
        public string Answer { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CustomerB2QuestionResponse Sample
        {
            get
            {
                // QuestionId allows at most 11 characters and Answer at most 1, so an answer is a
                // single character such as "1".
                CustomerB2QuestionResponse customerB2QuestionResponse = new CustomerB2QuestionResponse
                {
                    QuestionId = "B2Question1",
                    Answer = "1"
                };

                return customerB2QuestionResponse;
            }
        }
    }
}
