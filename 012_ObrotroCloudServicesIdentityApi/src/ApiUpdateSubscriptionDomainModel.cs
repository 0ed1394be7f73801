namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Newtonsoft.Json;

    /// <summary>
    /// Model for subscription Domain update.
    /// </summary>
    public class ApiUpdateSubscriptionDomainModel
    {
        /// <summary>
        /// Gets or sets the SID associated with the domain.
        /// </summary>
        [Sanitize]
        [ShortString]
        public string SecurityId
        {
            // All three fields are optional, sanitized short strings, so a partial update may
            // leave any of them null.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the NetBios name representing the domain.
        /// </summary>
        [Sanitize]
        [ShortString]
        public string NetBiosName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the domain functional level.
        /// </summary>
        [Sanitize]
        [ShortString]
        public string DomainMode
        {
            get;
            set;
        }

        internal static ApiUpdateSubscriptionDomainModel Sample
        {
            get
            {
                // SecurityId is a domain SID with no trailing relative id, unlike the user SIDs in
                // other samples.
                return new ApiUpdateSubscriptionDomainModel
                {
                    SecurityId = "S-1-5-21-851536754-1507850476-1119437355",
                    NetBiosName = "EXAMPLE",
                    DomainMode = "Windows2012R2Domain"
                };
            }
        }
    }
}
