/*
 * Holds a new nickname for a customer, its only field.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    public class CustomerUpdateModel
    {
        /// <summary>
        /// Not Required, so null passes MinLength and MaxLength; an empty string fails
        /// MinLength(1), and 257 characters fail MaxLength(256).
        /// </summary>
        [Sanitize]
        [MinLength(1)]
        [MaxLength(256)]
        public string Nickname { get; set; }

        internal static CustomerUpdateModel Sample
        {
            get
            {
                return new CustomerUpdateModel
                {
                    Nickname = "new nickname"
                };
            }
        }
    }
}
