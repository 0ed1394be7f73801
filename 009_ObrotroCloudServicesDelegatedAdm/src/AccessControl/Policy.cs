/*
 * Pairs a list of permission strings with a list of scope strings and compares two such pairs by
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class Policy
        {
            public IEnumerable<string> Permissions { get; set; }

            public IEnumerable<string> Scopes { get; set; }

            public override bool Equals(object policy)
            {
                var comparer = StringComparer.InvariantCultureIgnoreCase;
                var other = policy as Policy;
                // Both lists must match in the same order, ignoring case under the invariant
                // culture; a null or non-Policy argument gives false.
                return other != null &&
                       (Permissions.SequenceEqual(other.Permissions, comparer) && Scopes.SequenceEqual(other.Scopes, comparer));
            }

            public override int GetHashCode()
            {
                // XOR over all strings with the same case-insensitive comparer keeps the hash
                // consistent with Equals, so ["Read"] and ["read"] hash alike.
                return Permissions.Concat(Scopes).Aggregate(0, (hash, s) => hash ^ StringComparer.InvariantCultureIgnoreCase.GetHashCode(s));
            }
        }
    }
