/*
 * A user or group, told apart by IsGroup, with identity, account name, display name, email and
 * group list. Identity and AccountName are required, and an empty string fails both checks.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public class UserModel
    {
        [Required(AllowEmptyStrings = false)]
        public string Identity { get; set; }

        [Required]
        public string AccountName { get; set; }

        public string DisplayName { get; set; }

        public string Email { get; set; }

        public bool IsGroup { get; set; }

        public IList<string> UserGroupList { get; set; }
    }
}
