using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Obrotro.Xaxd.Cloud.AclStore
{
	/// <summary>
	/// AclDefn
	/// </summary>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public sealed class AclImportDefinition : AclBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AclImportDefinition"/> class.
		/// </summary>
		public AclImportDefinition()
		{
            // Starts with an empty list so callers can add associations without a null check. A
            // deserializer may still replace the list through the setter.
            AssociatedPolicies = new List<AclPolicyAssociationBase>();
        }

		/// <summary>
		/// Gets or sets the AssociatedPolicies.
		/// </summary>
        [SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer")]
        public System.Collections.Generic.IList<AclPolicyAssociationBase> AssociatedPolicies { get; set; }

		/// <summary>
		/// Gets the debugger display.
		/// </summary>
		/// <value>The debugger display.</value>
        private string DebuggerDisplay =>
            $"{Provider.ToLowerInvariant()}/{Identity.ToLowerInvariant()} [AclType:{Type}{(string.IsNullOrEmpty(LinkedIdentity) ? string.Empty : $", LinkedIdentity: {LinkedIdentity.ToLowerInvariant()}")}]";
    }

	[SuppressMessage("Usage", "CA2227:Collection properties should be read only", Justification = "System.Text.Json.JsonSerializer will end up deserializing these properties")]
    public partial class AclPolicyAssociation : AclPolicyAssociationBase
	{
		/// <summary>
		/// Factory method to create an AclPolicyAssociation from an Acl
		/// </summary>
		/// <param name="acl">The Acl.</param>
		/// <param name="aclPolicyAssociationBase">The Policy Association Base.</param>
		/// <returns>New AclPolicyAssociation</returns>
		public static AclPolicyAssociation From(Acl acl, AclPolicyAssociationBase aclPolicyAssociationBase)
		{
			// Both inputs are required because identity, provider, version and the association's
			// name all feed into the result.
			if (acl == null)
			{
				throw new ArgumentNullException(nameof(acl));
			}

			if (aclPolicyAssociationBase == null)
			{
				throw new ArgumentNullException(nameof(aclPolicyAssociationBase));
			}

            // Parameters is assigned by reference, so the new association and the base share one
            // dictionary. The ETag below joins the ACL version and the name with no separator, for
            // example "p:id:3pol:1".
            var aclPolicyAssociation = new AclPolicyAssociation
			{
				// Copy the legal values from the base
				Name = aclPolicyAssociationBase.Name,
				Parameters = aclPolicyAssociationBase.Parameters,
				ExpiresAt = aclPolicyAssociationBase.ExpiresAt,
                // Generate the other ones
                Created = DateTime.UtcNow,
                LastModified = DateTime.UtcNow,
                Version = 1,
                Id = Guid.NewGuid().ToString(),
                Provider = acl.Provider,
                Identity = acl.Identity,
                AclVersion = acl.Version,
            };

            // Generate the ETag. Note that we're using the values passed in and NOT what we ended up getting
            // from the assignments above
            aclPolicyAssociation.ETag = $"{acl.Provider}:{acl.Identity}:{acl.Version}{aclPolicyAssociationBase.Name}:{aclPolicyAssociation.Version}";

            return aclPolicyAssociation;
		}
	}
}
