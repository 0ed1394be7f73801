using System.Collections.Generic;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The B2 licensing status return model.
    /// </summary>
    public sealed class CustomerB2LicensingStatusReturnModel
    {
        /// <summary>
        /// Gets or sets the status of B2Check. Method to return the available statuses.
        /// </summary>
        /// <value>
        /// The B2Check status.
        /// </value>
        public CustomerB2CheckStatus B2CheckStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether customer is in SUP3 or not.
        /// </summary>
        /// <value>
        /// Flag value whether assigned to Sup3 country or not.
        /// </value>
        public bool? IsCustomerInSup3Country { get; set; }

        /// <summary>
        /// Gets or sets the industry designation recetly updated for the customer
        /// </summary>
        /// <value>
        /// Industry Designation recetly updated for the customer, 
        /// </value>
        [Sanitize]
        public CustomerIndustryDesignation IndustryDesignation { get; set; }

        /// <summary>
        /// Gets or sets the case number for under review or denied state
        /// </summary>
        /// <value>
        /// Case Number for under review or denied state
        /// </value>
        [Sanitize]
        [IntNumber]
        public string CaseNumber { get; set; }

        /// <summary>
        /// Gets or sets the list of b2 questions that needs to be displayed for customer.
        /// </summary>
        /// <value>
        /// List of B2 questions that needs to be displayed for the customer.
        /// </value>
        [Sanitize]
        [Collection(MaxLength = 10)]
        public IList<B2Question> QuestionList { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CustomerB2LicensingStatusReturnModel Sample
        {
            get
            {
                // CaseNumber is a string, but IntNumber limits it to integer text such as "1234".
                // QuestionList may hold at most 10 questions.
                CustomerB2LicensingStatusReturnModel sample = new CustomerB2LicensingStatusReturnModel
                {
                    B2CheckStatus = CustomerB2CheckStatus.Blocked,
                    IsCustomerInSup3Country = false,
                    IndustryDesignation = CustomerIndustryDesignation.Sample,
                    CaseNumber = "1234",
                    QuestionList = new List<B2Question> { B2Question.Sample }
                };

                // IsCustomerInSup3Country is nullable, so null, meaning not reported, can be told
                // apart from an explicit false.
                return sample;
            }
        }
    }
}
