namespace Obrotro.CloudServices.ServiceRuntime.Strings
{
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Collection of extension methods and properties for Geo.
    /// </summary>
    public static class GeoHelpers
    {
        /// <summary>
        /// String convention wrap around the continuation token used by the AggregationServer to identify which Geo datasource 
        /// retrieved the token.
        /// </summary>
        /// <remarks>
        /// This is a response specific wrapper, any embedded state PII Geo data does not need to be transmitted via tokens to other Geos.
        /// </remarks>
        /// <param name="next">Existing continuation token.</param>
        /// <param name="currentGeo">Geo identifier.</param>
        /// <returns>Continuation token that contains any back-end specific datasource data.</returns>
        public static string WrapContinuationToken(string next, string currentGeo)
        {
            // Produces "[Geo(eu):abc]" for next "abc" and geo "eu". UnwrapContinuationToken
            // reverses this only if next contains no ']' and the geo holds only word characters,
            // '|' or '-'.
            return $"[Geo({currentGeo}):{next}]";
        }

        /// <summary>
        /// Unwraps the Geo information from the continuation token used by the AggregationServer.
        /// </summary>
        /// <remarks>
        /// This is a request specific unwrap, any embedded state PII Geo data is still intact from a backend datasource perspective.
        /// This method identifies the originating Geo, but does not need to process the PII Geo data.
        /// </remarks>
        /// <param name="defaultGeo">The defaultGeo to return if the <paramref name="next"/> contains no explicit Geo.</param>
        /// <param name="next">The continuation token either containing explicit Geo information or a simple continuation token.</param>
        /// <param name="currentGeo">The current geo default if no explicit Geo is found.</param>
        /// <returns>The continuation token.</returns>
        public static string UnwrapContinuationToken(string defaultGeo, string next, out string currentGeo)
        {
            // Set before any early return, so callers always get a geo, even for plain or empty
            // tokens.
            currentGeo = defaultGeo;

            // Null, empty or whitespace tokens are returned unchanged, with the default geo.
            if (string.IsNullOrWhiteSpace(next))
            {
                // I couldn't find any geo signal so don't try; 
                return next;
            }

            // The pattern is not anchored, so the first marker anywhere in the string is used.
            // Group 1 is the geo and group 2 is the inner token up to the first ']'. Example:
            // "[Geo(eu):abc]" gives "eu" and "abc".
            Match geoMarkers = Regex.Match(next, @"\[Geo\(([\w|-]+)\)\:([^]]*)\]");
            if (!geoMarkers.Success || geoMarkers.Groups.Count < 3)
            {
                // A token without a marker passes through untouched and keeps the default geo.
                return next;
            }

            currentGeo = geoMarkers.Groups[1].Value;
            return geoMarkers.Groups[2].Value;
        }
    }
}
