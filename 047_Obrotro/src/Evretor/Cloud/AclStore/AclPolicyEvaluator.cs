/*
 * Decides whether an ACL grants requested permissions on a resource path. Eval handles null and
 * disabled ACLs, then checks the ACL's own permission map through ProcessPermissions. If that
 * finds nothing, it tries associated policies in ascending Priority, skipping expired ones and
 * building a parameter dictionary for each. The first Allowed or Denied result wins. A leftover
 * NoMatch, or any exception, becomes Denied, so callers only ever see Allowed or Denied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Obrotro.Xaxd.Utils.Minimatch;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    internal static class AclPolicyEvaluator
    {
        /// <summary>
        /// Lets a path skip ReplaceTokens when it has no '{'.
        /// </summary>
        private static readonly char[] ParameterStartCharacter = { '{' };
        /// <summary>
        /// Shared by every Minimatcher here, so category and path globs ignore case.
        /// </summary>
        private static readonly Options Options = new Options { IgnoreCase = true };

        /// <summary>
        /// Response
        /// </summary>
        public enum Response
        {
            /// <summary>
            /// No matching rule was found
            /// </summary>
            NoMatch,

            /// <summary>
            /// Access has been allowed due to a match to an allow rule
            /// </summary>
            Allowed,

            /// <summary>
            /// Access has been denied due to a match to a deny rule or no rule at all
            /// </summary>
            Denied
        }

        /// <summary>
        /// Returns only Allowed or Denied; NoMatch is used internally between the direct and policy
        /// passes.
        /// </summary>
        public static Response Eval(Acl acl, IReadOnlyCollection<string> categoriesToCheck, IReadOnlyCollection<string> permissionsToCheck, string resourcePath, IDictionary<string, string>? defaultParameters, ILogger? logger)
        {
            var emptyKVP = default(KeyValuePair<string, string>);
            // Starts as Denied so the early returns below, and the finally block, report a denial.
            var response = Response.Denied;

            try
            {
                if (acl == null)
                {
                    logger?.LogWarning("Eval: Deny because the ACL definition is null");
                    return response;
                }

                // A null Disabled counts as enabled.
                if (acl.Disabled.GetValueOrDefault(false))
                {
                    logger?.LogWarning($"Eval: Deny because the ACL '{acl.Provider}\\{acl.Identity}' is disabled");
                    return response;
                }

                // Direct permissions take precedence; policies are consulted only when these yield
                // NoMatch.
                response = ProcessPermissions(categoriesToCheck, permissionsToCheck, resourcePath, acl.Permissions, defaultParameters);
                if (response == Response.NoMatch && acl.PolicyAssociations != null)
                {
                    // Start through the policies as our fallback
                    foreach (var policyAssociation in acl.PolicyAssociations.OrderBy(o => o.Priority))
                    {
                        // A null IsExpired counts as not expired.
                        if (!policyAssociation.IsExpired.GetValueOrDefault(false))
                        {
                            // Policies are matched by name ignoring case, and the first match is
                            // used; an unknown name logs a warning and moves to the next
                            // association.
                            var policy = acl.Policies?.FirstOrDefault(o => o.Name.Equals(policyAssociation.Name, StringComparison.OrdinalIgnoreCase));
                            if (policy != null)
                            {
                                // Initialize the parameters with the default parameters
                                var processedParameters = defaultParameters is Dictionary<string, string> defaults
                                    ? new Dictionary<string, string>(defaults, defaults.Comparer)
                                    : new Dictionary<string, string>(defaultParameters ?? new Dictionary<string, string>());
                                // processedParameters is a fresh copy for each policy, keeping the
                                // comparer when defaults is a Dictionary, so one policy's values
                                // never leak into the next policy or the caller's dictionary. Each
                                // declared policy parameter is then written into it, replacing any
                                // default of the same name.
                                if (policy.Parameters != null)
                                {
                                    foreach (var parameter in policy.Parameters)
                                    {
                                        // A parameter starts from its DefaultValue and is replaced
                                        // by the association's value when one is present.
                                        var processedValue = parameter.DefaultValue;

                                        // We're counting on Parameters as empty if they're not set..
                                        var policyAssociationParameterMatch = policyAssociation.Parameters.FirstOrDefault(o => o.Key.Equals(parameter.Name, StringComparison.OrdinalIgnoreCase));
                                        // FirstOrDefault on key/value pairs yields
                                        // default(KeyValuePair) when no key matches, so equality
                                        // with emptyKVP means the association does not supply this
                                        // parameter. A missing required parameter only logs and
                                        // still falls back to DefaultValue, which may be null.
                                        if (!policyAssociationParameterMatch.Equals(emptyKVP))
                                        {
                                            processedValue = policyAssociationParameterMatch.Value;
                                        }
                                        else if (parameter.Required)
                                        {
                                            logger?.LogWarning($"Eval: The required parameter '{parameter.Name}' for associated policy '{policyAssociation.Name}' not present, using default value if any");
                                        }

                                        // Overwrite the value for it in processedParameters if it's already there
                                        // This will take either the value from the associated policy or the default value if set
                                        processedParameters[parameter.Name] = processedValue;
                                    }
                                }

                                // Returns NoMatch when the policy has no permissions, so an empty
                                // policy simply passes control on to the next association.
                                response = ProcessPermissions(categoriesToCheck, permissionsToCheck, resourcePath, policy.Permissions, processedParameters);
                                if (response != Response.NoMatch)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                logger?.LogWarning($"Eval: Associated policy '{policyAssociation.Name}' in ACL definition for '{acl.Identity}' is not present");
                            }
                        }
                    }
                }

                // No rule matched anywhere, so access is denied by default.
                response = (response == Response.NoMatch) ? Response.Denied : response;
                return response;
            }
            catch (Exception e)
            {
                logger?.LogError(e, $"Eval: Encountered an exception '{e.Message}'");
                // Any failure during evaluation denies access rather than propagating.
                return Response.Denied;
            }
            finally
            {
                // Runs after every return path and checks the local response; acl may be null
                // here, hence the null-conditional accesses.
                if (response == Response.Denied)
                {
                    logger?.LogWarning($"Eval: Access to '{resourcePath}' using ACL '{acl?.Provider}\\{acl?.Identity}' is denied");
                }
            }
        }

        /// <summary>
        /// permissions maps a category pattern to permission names, each holding path patterns. Any
        /// null or empty input gives NoMatch. For each requested category, each matching key and
        /// each requested permission, deny paths are tested before allow paths. The first hit
        /// returns immediately, so a deny wins over an allow in the same entry.
        /// </summary>
        private static Response ProcessPermissions(
            IReadOnlyCollection<string> categoriesToCheck, 
            IReadOnlyCollection<string> permissionsToCheck, 
            string resourcePath, 
            IDictionary<string, IDictionary<string, ICollection<string>>>? permissions, 
            IDictionary<string, string>? parameters)
        {
            if ((categoriesToCheck == null) || (categoriesToCheck.Count == 0) ||
                (permissionsToCheck == null) || (permissionsToCheck.Count == 0) ||
                (permissions == null) || (permissions.Count == 0))
            {
                return Response.NoMatch;
            }

            foreach (var categoryToCheck in categoriesToCheck)
            {
                foreach (var permission in permissions)
                {
                    var permissionCategoryMinimatch = new Minimatcher(permission.Key, Options);
                    if (!permission.Key.Equals(categoryToCheck, StringComparison.OrdinalIgnoreCase) && !permissionCategoryMinimatch.IsMatch(categoryToCheck))
                    {
                        continue;
                    }

                    var categoryDocAvailableCapabilityPermissions = permission.Value;
                    if (categoryDocAvailableCapabilityPermissions == null || !categoryDocAvailableCapabilityPermissions.Any())
                    {
                        continue;
                    }

                    foreach (var permissionToCheck in permissionsToCheck)
                    {
                        ICollection<string>? availableCapabilityPaths;
                        // The requested permission is lowercased before lookup, so stored
                        // permission names must be lowercase unless the dictionary's comparer
                        // ignores case.
                        if (!categoryDocAvailableCapabilityPermissions.TryGetValue(permissionToCheck.ToLowerInvariant(), out availableCapabilityPaths))
                        {
                            continue;
                        }

                        if (availableCapabilityPaths == null || !availableCapabilityPaths.Any())
                        {
                            continue;
                        }

                        // Evaluate Deny
                        if (availableCapabilityPaths.Where(path => path.Length > 0 && path[0] == '-')
                            .Select(path => path.IndexOfAny(ParameterStartCharacter) != -1 ? path.ToLowerInvariant().ReplaceTokens(parameters) : path.ToLowerInvariant())
                            .Where(substitutedPath => substitutedPath.Length > 0)
                            .Select(substitutedPath => new Minimatcher(substitutedPath.Substring(1), Options))
                            .Any(mm => mm.IsMatch(resourcePath)))
                        {
                            return Response.Denied;
                        }

                        // Evaluate Allow
                        if (availableCapabilityPaths.Where(path => path.Length <= 1 || path[0] != '-')
                            .Select(path => path.IndexOfAny(ParameterStartCharacter) != -1 ? path.ToLowerInvariant().ReplaceTokens(parameters) : path.ToLowerInvariant())
                            .Where(substitutedPath => substitutedPath.Length > 0)
                            .Select(substitutedPath => new Minimatcher(substitutedPath, Options))
                            .Any(mm => mm.IsMatch(resourcePath)))
                        {
                            // Paths without a leading '-' are allow globs, and a lone "-" is also
                            // treated as an allow pattern. A path that substitutes to an empty
                            // string is dropped.
                            return Response.Allowed;
                        }
                    }
                }
            }

            // NoMatch tells Eval to continue with policy associations, or to deny when none are
            // left.
            return Response.NoMatch;
        }
    }
}
