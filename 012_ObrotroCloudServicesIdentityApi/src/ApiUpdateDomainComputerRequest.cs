namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Request/Response classes for Domain related Apis
    /// </summary>
    public class ApiUpdateDomainComputerRequest
    {
        /// <summary>
        /// Admin and AdminPasswordKey are required, but the sample leaves both unset, so it would
        /// fail the Required validation.
        /// </summary>
        public string Container { get; set; }

        /// <summary>
        /// The account name for the "admin" user that will manage the agent account.
        /// </summary>
        [Required]
        public string Admin { get; set; }

        /// <summary>
        /// The initial password for the Agent.
        /// </summary>
        [Required]
        public string AdminPasswordKey { get; set; }

        public string UserCertificate { get; set; }

        internal static ApiUpdateDomainComputerRequest Sample
        {
            get
            {
                // Here the sample certificate ends in "==", while the create sample's value does
                // not.
                return new ApiUpdateDomainComputerRequest { UserCertificate = "4C52794E21DA32==" };
            }
        }
    }
}
