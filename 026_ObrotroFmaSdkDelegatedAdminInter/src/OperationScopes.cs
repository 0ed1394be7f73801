using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Obrotro.Fma.Sdk.DelegatedAdminInterfaces
{
    /// <summary>
    /// Permissions of an administrator for single operation.
    /// </summary>
    public sealed class OperationScopes
    {
        /// <summary>
        /// ID of Scope indicating all scopes.
        /// </summary>
        private readonly Guid allScopeId = Guid.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="operation">Operation of these permissions.</param>
        /// <param name="allowedScopes">Allowed scopes if any.</param>
        /// <param name="rejectedScopes">Rejected scopes if any.</param>
        public OperationScopes(string operation, Guid[] allowedScopes, Guid[] rejectedScopes)
        {
            this.Operation = operation;
            // A null allowed list means every scope: it becomes a single Guid.Empty entry, which
            // every check treats as the all-scopes marker. An empty array is kept as given and
            // allows nothing.
            this.AllowedScopes = new ReadOnlyCollection<Guid>(allowedScopes ?? new Guid[] { allScopeId });
            // A null rejected list becomes empty, so the rejection checks never need a null test.
            this.RejectedScopes = new ReadOnlyCollection<Guid>(rejectedScopes ?? new Guid[] { });
        }

        /// <summary>
        /// Gets provider without any permissions and allowing unlimited action.
        /// </summary>
        /// <returns>OperationScopes instance.</returns>
        public static OperationScopes UnrestrictedAccess()
        {
            // Both lists null gives allowed [Guid.Empty] and nothing rejected, so every check
            // passes.
            return new OperationScopes(string.Empty, null, null);
        }

        /// <summary>
        /// Gets instance which disallow all action.
        /// </summary>
        /// <param name="operation">FMA operation</param>
        /// <returns>OperationScopes instance</returns>
        public static OperationScopes NoAccess(string operation)
        {
            // The lists here also default to all scopes; only the NoAccessPermissions flag turns
            // this into a denial, so every check must test the flag first.
            return new OperationScopes(operation, null, null)
            {
                NoAccessPermissions = true
            };
        }

        /// <summary>
        /// Gets operation.
        /// </summary>
        public string Operation { get; private set; }

        /// <summary>
        /// Gets allowed scopes.
        /// </summary>
        public ReadOnlyCollection<Guid> AllowedScopes { get; private set; }

        /// <summary>
        /// Gets rejected scopes.
        /// </summary>
        public ReadOnlyCollection<Guid> RejectedScopes { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating this operation don't have any permission.
        /// </summary>
        /// <remarks>
        /// This is required so that we could mark operations without any permissions. If not marked, operation without permission would also
        /// mean unlimited permission.
        /// </remarks>
        private bool NoAccessPermissions { get; set; }

        /// <summary>
        /// Check this operation has unlimited access permission.
        /// </summary>
        /// <returns>True if has unlimited permissions.</returns>
        public bool CheckUnrestrictedAccess()
        {
            // Like HasFullAccess, an instance made by NoAccess never has unrestricted access.
            return !this.NoAccessPermissions && this.AllowedScopes.Contains(this.allScopeId) && this.RejectedScopes.Count == 0;
        }
        
        /// <summary>
        /// Check operation is permitted within scope list
        /// </summary>
        /// <param name="scopes">List of scopes</param>
        /// <returns>True if operation permitted on provided scope list</returns>
        public bool CheckPermission(IEnumerable<ScopeReference> scopes)
        {
            // A null sequence stays null and falls through to the null rule of the Guid overload.
            return this.CheckPermission(scopes?.Select(x => x.ScopeId));
        }

        /// <summary>
        /// Asserts permissions blocking unauthorized access.
        /// </summary>
        /// <param name="scopesIds">Scope id.</param>
        public void DemandPermission(IEnumerable<Guid> scopesIds)
        {
            if (!this.CheckPermission(scopesIds))
            {
                throw new UnauthorizedAccessException(
                    string.Format(CultureInfo.InvariantCulture,
                    "Operation is not permitted {0}",
                    this.Operation));
            }
        }

        /// <summary>
        /// Asserts permissions blocking unauthorized access.
        /// </summary>
        /// <param name="scopes">Scopes.</param>
        public void DemandPermission(IEnumerable<ScopeReference> scopes)
        {
            if (!this.CheckPermission(scopes))
            {
                throw new UnauthorizedAccessException(
                    string.Format(CultureInfo.InvariantCulture,
                    "Operation is not permitted {0}", this.Operation));
            }
        }

        /// <summary>
        /// Check if operation is permitted on provided scope.
        /// </summary>
        /// <param name="scopesId">Scope.</param>
        /// <returns>True is allowed on all provided scopes</returns>
        public bool CheckPermission(Guid? scopesId)
        {
            if (this.NoAccessPermissions)
            {
                return false;
            }

            // The all-scopes marker permits any id, even a null one; otherwise the id must be
            // listed.
            bool anyPermit = this.AllowedScopes.Contains(allScopeId) || (scopesId.HasValue && this.AllowedScopes.Contains(scopesId.Value));

            if (anyPermit && scopesId.HasValue)
            {
                // Rejection overrides allowance. Example: allowed [all] and rejected [X] denies X
                // but permits Y.
                anyPermit = !this.RejectedScopes.Contains(scopesId.Value);
            }

            return anyPermit;
        }

        /// <summary>
        /// Check if operation is permitted on provided scops.
        /// </summary>
        /// <param name="scopesIds">Scopes.</param>
        /// <returns>True if any of the scopes are permitted.</returns>
        public bool CheckPermission(IEnumerable<Guid> scopesIds)
        {
            if (this.NoAccessPermissions)
            {
                return false;
            }

            if (scopesIds == null)
            {
                // With no scopes given, only an all-scopes grant passes; the rejected list is not
                // consulted.
                return this.AllowedScopes.Contains(allScopeId);
            }

            // Enumerated once because the sequence is read twice below.
            Guid[] scopesIdEnumerated = scopesIds.ToArray();
            // Any one allowed scope is enough, but the next step denies if any given scope is
            // rejected. Example: allowed [A], given [A,B], rejected [B] is denied.
            bool anyPermit = this.AllowedScopes.Contains(allScopeId) || this.AllowedScopes.Intersect(scopesIdEnumerated).Any();

            if (anyPermit)
            {
                anyPermit = !this.RejectedScopes.Intersect(scopesIdEnumerated).Any();
            }

            return anyPermit;
        }

        /// <summary>
        /// Check is all scopes are permitted.
        /// </summary>
        /// <param name="scopesIds">Scopes.</param>
        /// <returns>True if all scopes permitted.</returns>
        public bool CheckAllScopesPermitted(IEnumerable<Guid> scopesIds)
        {
            if (this.NoAccessPermissions)
            {
                return false;
            }

            Guid[] enumeratedScopesIds = scopesIds?.ToArray();

            if (enumeratedScopesIds == null || enumeratedScopesIds.Length == 0)
            {
                // Null and empty are treated alike: only an all-scopes grant passes.
                return this.AllowedScopes.Contains(allScopeId);
            }

            // Every given scope must be allowed. Example: allowed [A,B] passes given [A,B] but
            // fails given [A,C].
            bool permitted = this.AllowedScopes.Contains(allScopeId) || !enumeratedScopesIds.Except(this.AllowedScopes).Any();

            if (permitted)
            {
                // A single rejected scope in the input denies the whole set, even under an
                // all-scopes grant.
                permitted = !this.RejectedScopes.Intersect(enumeratedScopesIds).Any();
            }

            return permitted;
        }

        /// <summary>
        /// Check is all scopes are permitted.
        /// </summary>
        /// <param name="scopesIds">List of scopes</param>
        /// <returns>True if all scopes permitted</returns>
        public bool CheckAllScopesPermitted(IEnumerable<ScopeReference> scopesIds)
        {
            return this.CheckAllScopesPermitted(scopesIds?.Select(x => x.ScopeId));
        }

        /// <summary>
        /// Check this operation has any permissions.
        /// </summary>
        /// <returns>True if operations has not permission for any scopes.</returns>
        public bool HasNoPermissions()
        {
            // True when no allowed scope survives rejection. Example: allowed [A], rejected [A]
            // has no permissions.
            return this.NoAccessPermissions ||
                   this.AllowedScopes.Count == 0 ||
                   !this.AllowedScopes.Except(this.RejectedScopes).Any();
        }

        /// <summary>
        /// Check this operation has full access
        /// </summary>
        /// <returns>True if has unlimited permissions.</returns>
        public bool HasFullAccess()
        {
            if (this.NoAccessPermissions)
            {
                return false;
            }

            return this.AllowedScopes.Contains(allScopeId) && this.RejectedScopes.Count == 0;
        }

        /// <summary>
        /// Check this operation has limited access
        /// </summary>
        /// <returns>True if it has limited permissions</returns>
        public bool HasLimitedAccess()
        {
            return !this.HasNoPermissions() && !HasFullAccess();
        }

        /// <summary>
        /// Check this operation is permitted for all scope
        /// </summary>
        public bool HasAccessToAllScope()
        {
            // Unlike the other checks, this needs the marker to be the only allowed entry and
            // ignores both rejections and NoAccessPermissions.
            return AllowedScopes.Count == 1 && AllowedScopes[0] == Guid.Empty;
        }

        /// <summary>
        /// Filters given list of scopes for which user has permission
        /// </summary>
        /// <param name="scopesIds">The list of scopeids</param>
        public void FilterAllowedScopes(Guid[] scopesIds)
        {
            if(scopesIds != null)
            {
                // Without the all-scopes grant, this keeps only requested scopes that were already
                // allowed. With it, the list becomes exactly the given ids, so the marker is
                // dropped and later checks no longer see unrestricted access.
                var permittedScopes = this.HasAccessToAllScope() ? (IEnumerable<Guid>)scopesIds : this.AllowedScopes.Intersect(scopesIds);
                // Replaces AllowedScopes on this instance, so the change is seen by anyone holding
                // the same object.
                this.AllowedScopes = new ReadOnlyCollection<Guid>(permittedScopes.ToList());
            }
        }
        
        /// <summary>
        /// Overrides default.
        /// </summary>
        /// <returns>String representation of permission object.</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "Operation:'{0}';", Operation));

            if (this.NoAccessPermissions)
            {
                builder.Append("NoPermissions");
            }
            else
            {
                builder.Append("AllowedScopes:[");

                if (this.AllowedScopes.Count > 0)
                {
                    // Only the first entry is tested for the marker; if it is first, any other
                    // entries are not printed.
                    builder.Append(AllowedScopes[0] == this.allScopeId ? "[AllScope]" : string.Join(",", this.AllowedScopes.Select(x => x.ToString())));
                }

                builder.Append("];RejectedScopes:[");

                if (this.RejectedScopes.Count > 0)
                {
                    builder.Append(RejectedScopes[0] == this.allScopeId ? "[AllScope]" : string.Join(",", this.RejectedScopes.Select(x => x.ToString())));
                }

                builder.Append(']');
            }

            return builder.ToString();
        }
    }
}
