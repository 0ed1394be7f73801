/*
 * Describes a data schema's current read-write version and a request to move to a new version,
 * each with a public sample instance.
 */
namespace Obrotro.CloudServices.Cws.Api.DataSchemaModels
{
    using System.ComponentModel.DataAnnotations;
    public sealed class DataSchemaModel
    {
        public string ReadWriteVersion { get; set; }

        public static DataSchemaModel Sample
        {
            get
            {
                return new DataSchemaModel()
                {
                    ReadWriteVersion = "1.0",
                };
            }
        }
    }

    public sealed class DataSchemaUpdateModel
    {
        /// <summary>
        /// Required rejects a null, empty or whitespace-only NewVersion, and nothing here checks
        /// its format.
        /// </summary>
        [Required]
        public string NewVersion { get; set; }

        public static DataSchemaUpdateModel Sample
        {
            get
            {
                return new DataSchemaUpdateModel()
                {
                    NewVersion = "2.0.0",
                };
            }
        }
    }
}
