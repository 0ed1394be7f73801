using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    /// <summary>
    /// User identity model to be returned from MS Login API
    /// </summary>
    public class UserIdentityInformationModel
    {
        /// <summary>
        /// User email address
        /// </summary>
        [Sanitize]
        [EmailAddress]
        public string Email { set; get; }

        /// <summary>
        /// User object id.
        /// </summary>
        [Sanitize]
        [StringLength(8 * 1024)]
        public string ObjectId { set; get; }

        /// <summary>
        /// User security Id.
        /// </summary>
        [Sanitize]
        [StringLength(8 * 1024)]
        public string SecurityId { set; get; }

        /// <summary>
        /// User principal name
        /// </summary>
        [Sanitize]
        [StringLength(8 * 1024)]
        public string UserPrincipalName { set; get; }

        /// <summary>
        /// User domain name
        /// </summary>
        [Sanitize]
        [ShortString]
        public string DomainName { set; get; }
    }
}
