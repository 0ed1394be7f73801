/*
 * Extends the banner flags with the customer and user they belong to. Its Sample hides the base
 * Sample through new and copies both flags from it.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public sealed class BannerFullStatusModel : BannerStatusModel
    {
        [Sanitize]
        [CustomerId(false)]
        public string CustomerId { get; set; }

        [Sanitize]
        [Identifier]
        public string UserId { get; set; }

        internal new static BannerFullStatusModel Sample
        {
            get
            {
                // Each read of BannerStatusModel.Sample builds a fresh base object, so the two
                // flags here follow the base sample's values, which are both true.
                return new BannerFullStatusModel
                {
                    CustomerId = "acme",
                    UserId = "6838496747560772326",
                    IfShowAdminAddedBanner = BannerStatusModel.Sample.IfShowAdminAddedBanner,
                    IfShowGoToAdminPageBanner = BannerStatusModel.Sample.IfShowGoToAdminPageBanner
                };
            }
        }
    }
}
