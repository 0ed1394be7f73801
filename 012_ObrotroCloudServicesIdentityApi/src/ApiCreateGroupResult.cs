using System;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Create Group API service (ver 2.0)
    /// </summary>
    public class ApiCreateGroupResult : AdBaseObject
    {
        /// <summary>
        /// Server name on which Group was created.
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Category of the group
        /// </summary>
        public GroupCategory GroupCategory { get; set; }

        /// <summary>
        /// Scope of the group
        /// </summary>
        public GroupScope GroupScope { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiCreateGroupResult Sample
        {
            // Borrows identity fields from the user sample so the documented group reads as a real
            // directory object. SecurityId is declared in this class, not in the base.
            get
            {
                // Each read of ApiGetUsersResult.Sample yields a fresh object, so copying fields
                // from it does not share state with other samples.
                var user = ApiGetUsersResult.Sample;
                return new ApiCreateGroupResult
                {
                    Server = "excom-dc1.example.com",
                    SecurityId = user.SecurityId,
                    CanonicalName = user.CanonicalName,
                    DistinguishedName = user.DistinguishedName,
                    DomainName = user.DomainName,
                    ForestName = user.ForestName,
                    GroupScope = GroupScope.Global,
                    Guid = user.Guid,
                    GroupCategory = GroupCategory.Security,
                    Name = user.Name
                };
            }
        }

        /// <summary>
        /// Security Identifier for the group
        /// </summary>
        public string SecurityId { get; set; }
    }
}
