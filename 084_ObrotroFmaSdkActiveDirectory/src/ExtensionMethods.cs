namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Encapuslates helper methods for use throughout the ActiveDirectory library.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class ExtensionMethods
    {
        private const string ObjectSid = "objectSid";

        /// <summary>
        /// Adds a required property to the list of propertiesToFetch from Active Directory.
        /// </summary>
        /// <param name="propertiesToFetch">The original list of properties to retrieve in AD queries.</param>
        /// <param name="required">The list of additional properties we require.</param>
        /// <returns>The original list of properties augmented by the required properties.</returns>
        internal static string[] AddRequiredProperty(this string[] propertiesToFetch, params string[] required)
        {
            // The caller's array is copied, so it is never modified. A new array is always
            // returned.
            var newProperties = propertiesToFetch.ToList();
            // Names already present are skipped using a case-insensitive comparison, so
            // differently cased duplicates are not added.
            newProperties.AddRange(required.Where(s => !propertiesToFetch.Contains(s, StringComparer.OrdinalIgnoreCase)));
            return newProperties.ToArray();
        }

        /// <summary>
        /// Validates the property names
        /// </summary>
        /// <param name="properties">The list of properties to verify</param>
        /// <param name="validProperties">The list of valid properties to verify against</param>
        internal static void CheckForValidProperties(this string[] properties, string[] validProperties)
        {
            // The comparison is case-insensitive, and only the first unknown name is reported. An
            // empty array always passes.
            var unknownProperty = properties.FirstOrDefault(p => !validProperties.Contains(p, StringComparer.OrdinalIgnoreCase));

            if (unknownProperty != null)
            {
                throw new ArgumentException("Property: " + unknownProperty + " is not supported");
            }
        }
    }
}
