/*
 * Converts text to SiteFeature values by matching enum member names case-insensitively, through a
 * table built once from every member.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Utilities.Service
{
    public static class SiteFeatureUtilities
    {
        private static readonly IReadOnlyDictionary<string, SiteFeature> StringToSiteFeatureLookup =
            CreateStringToSiteFeatureLookup();

        public static SiteFeature StringToSiteFeature(string enumValue)
        {
            // Whitespace is trimmed first, so " Unknown " matches. Unmatched text yields
            // SiteFeature.Unknown, and null input throws from Trim.
            return !StringToSiteFeatureLookup.TryGetValue(enumValue.Trim(), out var returnValue)
                ? SiteFeature.Unknown
                : returnValue;
        }

        private static IReadOnlyDictionary<string, SiteFeature> CreateStringToSiteFeatureLookup()
        {
            var stringToSiteFeatureLookup = new Dictionary<string, SiteFeature>(StringComparer.OrdinalIgnoreCase);
            foreach (SiteFeature siteFeature in Enum.GetValues(typeof(SiteFeature)))
            {
                // Indexer assignment lets a later name overwrite one that is equal ignoring case,
                // instead of throwing.
                stringToSiteFeatureLookup[siteFeature.ToString()] = siteFeature;
            }

            return stringToSiteFeatureLookup;
        }
    }
}
