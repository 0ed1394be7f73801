/*
 * Groups workspace, forest, domain, identity, password and a nested name-and-email user into one
 * object, with every property marked Required for data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class CreateReceiverDemoUserModel
    {
        [Required]
        public string WorkspaceId { get; set; }

        [Required]
        public string Forest { get; set; }

        [Required]
        public string Domain { get; set; }

        [Required]
        public string CompatibleIdentity { get; set; }

        /// <summary>
        /// Required here only demands a non-null User; the nested object's own Required and
        /// EmailAddress rules are separate attributes on that type.
        /// </summary>
        [Required]
        public CreateDemoUserModel User { get; set; }

        [Required]
        public string Password { get; set; }

        /// <summary>
        /// Returns a new populated example on each read; its user is built inline, not taken from
        /// CreateDemoUserModel.Sample, so the two samples hold different values.
        /// </summary>
        internal static CreateReceiverDemoUserModel Sample
        {
            get
            {
                return new CreateReceiverDemoUserModel
                {
                    WorkspaceId = "0dfc6f50-6f62-412e-ab67-c7df6ed1217b",
                    CompatibleIdentity = "customer1",
                    Forest = "sampleton.example",
                    Domain = "sampleton.example",
                    User = new CreateDemoUserModel
                    {
                        FirstName = "Alex",
                        LastName = "Sampleton",
                        EmailAddress = "alex.sampleton@mail.example"
                    },
                    Password = "Password@123!@$#"
                };
            }
        }
    }
}
