namespace Obrotro.CloudServices.Identity.Api
{
    using System.ComponentModel.DataAnnotations;
    using Newtonsoft.Json;

    /// <summary>
    /// Model for Admin
    /// </summary>
    public sealed class DataSchemaUpdateModel
    {
        /// <summary>
        /// Schema version that Admin reads and writes
        /// </summary>
        [Required]
        public string NewVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Called by the serializer to get a sample of the object.
        /// </summary>
        public static DataSchemaUpdateModel Sample
        {
            get
            {
                // NewVersion is required; a three-part value here shows the string is not tied to
                // the two-part form of the read sample.
                var result = new DataSchemaUpdateModel
                {
                    NewVersion = "2.0.0"
                };

                return result;
            }
        }
    }
}
