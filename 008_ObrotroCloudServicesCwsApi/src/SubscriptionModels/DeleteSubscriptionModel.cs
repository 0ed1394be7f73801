/*
 * Carries a single required Id, checked by GuidDataType, that names the subscription to delete.
 * The whole class is marked Obsolete.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.SubscriptionModels
{
    [System.Obsolete]
    public sealed class DeleteSubscriptionModel
    {
        [Required]
        [Sanitize]
        [GuidDataType]
        public string Id { get; set; }

        /// <summary>
        /// Returns a new instance on each read.
        /// </summary>
        internal static DeleteSubscriptionModel Sample
        {
            get
            {
                return new DeleteSubscriptionModel
                {
                    Id = "8fd094be-554f-4640-b3cf-6888719b997a"
                };
            }
        }
    }
}
