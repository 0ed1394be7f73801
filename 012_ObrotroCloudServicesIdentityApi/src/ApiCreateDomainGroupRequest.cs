namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Request/Response
    /// </summary>
    public class ApiCreateDomainGroupRequest
    {
        /// <summary>
        /// New groups default to a security category with global scope unless the caller overrides
        /// them.
        /// </summary>
        public ApiCreateDomainGroupRequest()
        {
            GroupCategory = GroupCategory.Security;
            GroupScope = GroupScope.Global;
        }

        [Required]
        public string Provider { get; set; }

        public string Container { get; set; }

        [Required]
        public string Name { get; set; }

        public GroupCategory GroupCategory { get; set; }

        public GroupScope GroupScope { get; set; }

        /// <summary>
        /// The Name of the supporting account that will be used to create the group.
        /// </summary>
        public string Admin { get; set; }

        /// <summary>
        /// The Key to the supporting Admin account's password that will be used to retrieve the account's credentials.
        /// </summary>
        public string AdminPasswordKey { get; set; }

        /// <summary>
        /// The sample sets the same category and scope as the constructor defaults.
        /// </summary>
        public static ApiCreateDomainGroupRequest Sample
        {
            get
            {
                return new ApiCreateDomainGroupRequest { Provider = "AD", Container = "CN=Users,DC=example,DC=com", Name = "Group1", GroupCategory = GroupCategory.Security, GroupScope = GroupScope.Global, Admin = "Administrator", AdminPasswordKey = "5C40D28C3727AA12059FAA7473B63F" };
            }
        }
    }
}
