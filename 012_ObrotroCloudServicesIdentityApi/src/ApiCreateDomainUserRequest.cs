namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;

    public class ApiCreateDomainUserRequest
    {
        /// <summary>
        /// Every string but the names, PasswordKey, Provider and the admin fields starts non-null,
        /// so a caller that omits them sends defaults instead of nulls.
        /// </summary>
        public ApiCreateDomainUserRequest()
        {
            // The container default comes from the shared defaults, in line with the note below
            // that an empty or null container means the Users container.
            Container = QueryOptionDefaults.Container;
            AccountName = "";
            DisplayName = "";
            Email = "";
            AlternateEmail = "";
            UserPrincipalName = "";
            IsDemoUser = false;
        }

        /// <summary>
        /// A directory service container, e.g. to create AD user. Empty/Null container defaults to the Users container.
        /// </summary>
        public string Container { get; set; }

        /// <summary>
        /// Only Provider is required; PasswordKey and the admin credentials are optional in this
        /// contract.
        /// </summary>
        public bool IsDemoUser { get; set; }

        public string AccountName { get; set; }

        public string DisplayName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string AlternateEmail { get; set; }

        public string UserPrincipalName { get; set; }

        public string PasswordKey { get; set; }

        [Required]
        public string Provider { get; set; }

        /// <summary>
        /// The Name of the supporting account that will be used to create the user.
        /// </summary>
        public string Admin { get; set; }

        /// <summary>
        /// The Key to the supporting Admin account's password that will be used to retrieve the account's credentials.
        /// </summary>
        public string AdminPasswordKey { get; set; }

        /// <summary>
        /// UserPrincipalName in the sample uses a different suffix from Email, so the two fields
        /// are independent values.
        /// </summary>
        public static ApiCreateDomainUserRequest Sample
        {
            get
            {
                return new ApiCreateDomainUserRequest { Container = "CN=Users,DC=example,DC=com", IsDemoUser = false, AccountName = "MickeyMo", DisplayName = "Mick Mouse", FirstName = "Mickey", LastName = "Mouse", Email = "mikey.mouse@example.com", UserPrincipalName = "mikeyMo@example.net", PasswordKey = "5C40D28C3727AA12059FAA7473B63F", Provider = "AD", Admin = "Administrator", AdminPasswordKey = "5C40D28C3727AA12059FAA7473B63F" };
            }
        }
    }
}
