namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// Represents the B2 Pilot status of a customer
    /// </summary>
    public enum CustomerB2CheckStatus
    {
        /// <summary>
        /// Represents the status of customer that has passed all B2 checks
        /// </summary>
        Passed = 0,

        /// <summary>
        /// Represents the status of customer that did not pass the Tax Check and is blocked
        /// </summary>
        Blocked = 1,

        /// <summary>
        /// Represents the status of customer that needs legal approval to complete the check process
        /// </summary>
        LegalApprovalRequired = 2,

        /// <summary>
        /// Represents the status of customer that has a case already opened
        /// </summary>
        SupportCaseExists = 3,

        /// <summary>
        /// Represents the status of customer that encountered an exception when invoking Enghouse or SalesForce
        /// </summary>
        Exception = 4,

        /// <summary>
        /// Represents the status of customer that needs to fill out B2 questionnaires
        /// </summary>
        QuestionnaireRequired = 5
    }
}
