/*
 * Request body for updating an identity provider's AD OTP settings, AD RADIUS connections, auth
 * domain name and nickname. Every member is optional and sanitized, and attributes set the size
 * limits.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    public sealed class IdpUpdateModel
    {
        [Sanitize]
        public AdOtpConnectionModel AdOtpDetails { get; set; }

        /// <summary>
        /// The Collection attribute is given MaxLength = 10 for this list.
        /// </summary>
        [Sanitize]
        [Collection(MaxLength = 10)]
        public IList<AdRadiusConnectionModel> AdRadiusConnectionModelList { get; set; }

        /// <summary>
        /// When given, must be 6 to 62 characters long; null skips both checks. The sample "string"
        /// is exactly 6 characters, the minimum allowed.
        /// </summary>
        [Sanitize]
        [MinLength(6)]
        [MaxLength(62)]
        public string AuthDomainName { get; set; }

        /// <summary>
        /// At most 64 characters when given; null passes.
        /// </summary>
        [Sanitize]
        [StringLength(64)]
        public string Nickname { get; set; }

        public static IdpUpdateModel Sample => new IdpUpdateModel()
        {
            AdOtpDetails = AdOtpConnectionModel.Sample,
            AdRadiusConnectionModelList = new List<AdRadiusConnectionModel>() { AdRadiusConnectionModel.Sample },
            AuthDomainName = "string",
            Nickname = "string"
        };
    }
}
