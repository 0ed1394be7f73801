namespace Obrotro.CloudServices.Cws.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;
    using Obrotro.CloudServices.Cws.Api.UserModels;

    /// <summary>
    /// Represents a universal claims user result
    /// </summary>
    public class UniversalClaimsUserResultModel
    {
        /// <summary>
        /// Name of the object (user or group) as returned by the offering.
        /// </summary>
        /// <value>
        /// The account name
        /// </value>
        [Sanitize]
        [Identifier]
        public string AccountName { get; set; }

        /// <summary>
        /// Compatibility information
        /// </summary>
        /// <value>
        /// The compatibility
        /// </value>
        [Sanitize]
        public CompatibilityModel Compatibility { get; set; }

        /// <summary>
        /// Display name of the object (user or group) when the object details can be resolved by the offering
        /// </summary>
        /// <value>
        /// The display name
        /// </value>
        [Sanitize]
        [Identifier]
        public string DisplayName { get; set; }

        /// <summary>
        /// Domain name of the object (user or group) when it can be resolved by the offering
        /// </summary>
        /// <value>
        /// The domain name
        /// </value>
        [Sanitize]
        [Identifier]
        public string DomainName { get; set; }

        /// <summary>
        /// Information about the user's identity
        /// </summary>
        /// <value>
        /// The identity information
        /// </value>
        [Sanitize]
        public UserIdentityInformationModel IdentityInformation { get; set; }

        /// <summary>
        /// True if result is a group; otherwise, false.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is group; otherwise, <c>false</c>.
        /// </value>
        public bool IsGroup { get; set; }

        /// <summary>
        /// If only one UserGroup is returned, it is the primary and actually the user object's primary group, like Domain Users.
        /// </summary>
        /// <value>The user group list</value>
        [Sanitize]
        [Collection]
        public List<string> UserGroupList { get; set; }

        /// <summary>
        /// Universal Claims automatically calculated from the other information in the user object
        /// </summary>
        /// <value>
        /// The universal claims
        /// </value>
        [Sanitize]
        [Collection(MinLength = 1, MaxLength = 1024, AllowNull = true)]
        public List<string> UniversalClaims { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static UniversalClaimsUserResultModel Sample
        {
            get 
            {
                // UniversalClaims may be null, but a non-null list must hold between 1 and 1024
                // entries. Each claim has the form scheme, colon, slash, then a scope and a value
                // separated by a slash.
                return new UniversalClaimsUserResultModel
                {
                    AccountName = "RickSanchez",
                    Compatibility = new CompatibilityModel { IsCompatible = true },
                    DisplayName = "Rick Sanchez",
                    DomainName = "test_domain",
                    IdentityInformation = new UserIdentityInformationModel()
                    {
                        UserPrincipalName = "rick.sanchez@eng.example.com",
                        ObjectId = new System.Guid("50435313-d501-4fc5-b40e-f088d9b6e373").ToString(),
                        Email = "rick.sanchez@mail.example",
                        SecurityId = "S-1-2-4-439384-28371-37327173"
                    },
                    IsGroup = false,
                    UniversalClaims = new List<string> 
                    {
                        "SID:/fd074027-fab4-4325-9b1b-54718d0a4a59/S-1-2-4-439384-28371-37327173",
                        "EMAIL:/fd074027-fab4-4325-9b1b-54718d0a4a59/rick.sanchez@mail.example",
                        "UPN:/fd074027-fab4-4325-9b1b-54718d0a4a59/rick.sanchez@eng.example.com",
                        "OID:/ad/acme:a5de1c61-f0aa-442b-b7e9-373167e87647"
                    }
                };
            }
        }
    }
}
