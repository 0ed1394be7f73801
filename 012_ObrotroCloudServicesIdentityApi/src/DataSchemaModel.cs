namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// Model for Admin
    /// </summary>
    public sealed class DataSchemaModel
    {
        /// <summary>
        /// Schema version that Admin reads and writes
        /// </summary>
        public string ReadWriteVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Called by the serializer to get a sample of the object.
        /// </summary>
        internal static DataSchemaModel Sample
        {
            get
            {
                // ReadWriteVersion is a free-form string; no version ordering is enforced by this
                // model.
                var result = new DataSchemaModel
                {
                    ReadWriteVersion = "1.0"
                };

                return result;
            }
        }
    }
}
