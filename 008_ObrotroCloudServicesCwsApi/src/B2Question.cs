using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The B2Question model.
    /// </summary>
    public sealed class B2Question
    {
        /// <summary>
        /// Gets or sets the question id.
        /// </summary>
        /// <value>
        /// The question id.
        /// </value>
        [StringLength(11)]
        [Sanitize]
        public string QuestionId { get; set; }

        /// <summary>
        /// Gets or sets the question content.
        /// </summary>
        /// <value>
        /// The question content.
        /// </value>
        [StringLength(8192)]
        [Sanitize]
        public string QuestionContent { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static B2Question Sample
        {
            get
            {
                // The sample id is 11 characters long, exactly the StringLength limit on
                // QuestionId, so any longer id would fail validation.
                return new B2Question
                {
                    QuestionId = "B2Question1",
                    QuestionContent = "What time is it?"
                };
            }
        }
    }
}
