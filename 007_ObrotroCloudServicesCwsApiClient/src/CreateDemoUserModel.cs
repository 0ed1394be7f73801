/*
 * Name-and-email holder whose attributes let data-annotation validation require both names and
 * check the email format; EmailAddress alone is optional.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateDemoUserModel
    {
        [Required]
        public string FirstName { get; set; }

        [Required]
        public string LastName { get; set; }

        [EmailAddress]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Builds a new filled-in instance on every read, so changing one result never affects
        /// later reads.
        /// </summary>
        internal static CreateDemoUserModel Sample
        {
            get
            {
                return new CreateDemoUserModel
                {
                    FirstName = "Alexion",
                    LastName = "Sampleton",
                    EmailAddress = "alex.sampleton@domain.example"
                };
            }
        }
    }
}
