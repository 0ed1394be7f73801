/*
 * Carries the new list of service names for a view update, as one required string array.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ServiceView
{
    public class UpdateServiceViewModel
    {
        /// <summary>
        /// Required rejects a null array. The Collection attribute is given a MinLength of 1 in
        /// addition to that.
        /// </summary>
        [Required]
        [Sanitize]
        [Collection(MinLength = 1)]
        public string[] ServiceNames {get;set;}


        internal static UpdateServiceViewModel Sample
        {
            get
            {
                var sample = new UpdateServiceViewModel();
                sample.ServiceNames = new[] {"RalveVan", "XenMobile", "ShareFile", "LifecycleManagement"};
                return sample;
            }
        }
    }
}
