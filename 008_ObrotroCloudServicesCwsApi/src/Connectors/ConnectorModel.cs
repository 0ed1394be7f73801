/*
 * Describes one connector: identifier, display name, location and status, all required, with Name
 * checked by ShortString and the others by Identifier.
 */
using Obrotro.CloudServices.ApiModels.Validation;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.Connectors
{
    public class ConnectorModel
    {
        /// <summary>
        /// Inside the attribute brackets, C# resolves Identifier to the IdentifierAttribute class,
        /// not to the property of the same name declared here.
        /// </summary>
        [Required]
        [Identifier]
        public string Identifier { get; set; }

        [Required]
        [ShortString]
        public string Name { get; set; }

        [Required]
        [Identifier]
        public string Location { get; set; }

        [Required]
        [Identifier]
        public string Status { get; set; }

        internal static ConnectorModel Sample
        {
            get
            {
                return new ConnectorModel
                {
                    Identifier = "2EBB1AE5-F677-451E-B97A-5DBBDFA8738B",
                    Name = "Acme connector 1",
                    Location = "6DBA3EAE-4286-47BF-A5E9-91C550698943",
                    Status = "OK"
                };
            }
        }
    }
}
