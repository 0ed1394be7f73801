/*
 * Carries a request for a group's members: the inherited EntityRequest fields, which member set to
 * list, and filter options. It does not override EnsureDefaults. The base version fills only
 * GroupCategory and GroupScope, so QueryOptions stays null unless the caller supplies it.
 */
namespace Obrotro.CloudServices.Identity.Api
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Defines the API EntityGroupMembersRequest object.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Model class")]
    public sealed class EntityGroupMembersRequest : EntityRequest
    {
        /// <summary>
        /// Gets or sets the MembershipAction.
        /// </summary>
        [Required]
        public GroupMembershipType MembershipType { get; set; }

        /// <summary>
        /// Gets or sets the options to filter the enumeration results.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Public serialization requires assignability")]
        public FilterOptions QueryOptions { get; set; }

        /// <inheritdoc />
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object[])", Justification = "Not to be used at run-time")]
        public override string ToString()
        {
            // A null QueryOptions concatenates as empty, so the text then ends right after the
            // opening brace.
            return base.ToString() + "',QueryOptions={" + QueryOptions?.ToString();
        }

        internal static EntityGroupMembersRequest Sample
        {
            get
            {
                // MembershipType is not set here, so the sample carries the enum's default value,
                // Members. GroupCategory and GroupScope also stay null.
                return new EntityGroupMembersRequest { Provider = EntityRequest.Sample.Provider, Admin = EntityRequest.Sample.Admin, Key = EntityRequest.Sample.Key, Server = EntityRequest.Sample.Server, QueryOptions = new FilterOptions(), EntityAttributes = EntityRequest.Sample.EntityAttributes };
            }
        }
    }
}
