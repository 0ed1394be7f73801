/*
 * Carries two banner display flags; as non-nullable bools they read false whenever they are never
 * assigned, and BannerFullStatusModel builds on this class.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using Newtonsoft.Json;

namespace Obrotro.CloudServices.Cws.Api.AuthDomainModels
{
    public class BannerStatusModel
    {
        [Sanitize]
        public bool IfShowAdminAddedBanner { get; set; }

        [Sanitize]
        public bool IfShowGoToAdminPageBanner { get; set; }

        /// <summary>
        /// BannerFullStatusModel.Sample reads this twice, so changing these values changes that
        /// sample too.
        /// </summary>
        internal static BannerStatusModel Sample
        {
            get
            {
                return new BannerStatusModel
                {
                    IfShowGoToAdminPageBanner = true,
                    IfShowAdminAddedBanner = true
                };
            }
        }
    }
}
