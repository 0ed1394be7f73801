/*
 * Reports the outcome for a single group, pairing the group's identifier with the IsSuccessful
 * flag and ErrorDetails inherited from ApiGenericResult.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The result of the AddGroupsForUser.
    /// </summary>
    public class UserGroupsResult : ApiGenericResult
    {
        /// <summary>
        /// Gets or sets the Group for this result.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Public serialization requires assignability")]
        public EntityIdentifierModel GroupIdentifier { get; set; }

        internal static UserGroupsResult Sample
        {
            get
            {
                // Copies EntityId and EntityIdType into a new identifier rather than assigning
                // EntityIdentifierModel.Sample itself.
                return new UserGroupsResult { GroupIdentifier = new EntityIdentifierModel { EntityId = EntityIdentifierModel.Sample.EntityId, EntityIdType = EntityIdentifierModel.Sample.EntityIdType }, IsSuccessful = ApiGenericResult.Sample.IsSuccessful, ErrorDetails = ApiGenericResult.Sample.ErrorDetails };
            }
        }
    }
}
