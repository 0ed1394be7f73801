namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// Entity identifier.
    /// </summary>
    public class EntityIdentifierModel
    {
        /// <summary>
        /// Identifies the Id for the entity.
        /// </summary>
        public string EntityId { get; set; }

        /// <summary>
        /// Identifies the type of Id.
        /// </summary>
        public IdentifierType EntityIdType { get; set; }

        internal static EntityIdentifierModel Sample
        {
            get
            {
                // EntityIdType says how EntityId is to be read; here the id is a Guid in string
                // form.
                var result = new EntityIdentifierModel
                {
                    EntityIdType = IdentifierType.Guid,
                    EntityId = "185633b4-b5da-4a8f-94ac-23f94e057345"
                };

                return result;
            }
        }
    }
}
