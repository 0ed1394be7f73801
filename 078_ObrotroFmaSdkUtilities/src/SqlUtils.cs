/*
 * Masks the password in a SQL connection string for tracing and caches each masked result by the
 * raw string, ignoring case. ConnectionStringForTracing checks the cache and calls
 * MakeSafeConnectionString only on a miss.
 */
using System;
using System.Collections.Concurrent;
using System.Data.SqlClient;


namespace Obrotro.Fma.Sdk.Utilities
{
    public static class SqlUtils
    {
        /// <summary>
        /// Two strings that differ only in case share one entry, so the later one gets the first
        /// one's masked form.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> TraceSafeConnectionStrings =
            new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static string ConnectionStringForTracing(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }

            // With eleven cached entries, the next call empties the cache and then adds its own
            // string.
            if (TraceSafeConnectionStrings.Count > 10)
            {
                TraceSafeConnectionStrings.Clear(); // do not handle exceptions during the clear.  overloaded connection strings will be bigger issue before we hit this
            }

            return TraceSafeConnectionStrings.GetOrAdd(connectionString, MakeSafeConnectionString);
        }

        private static string MakeSafeConnectionString(string connectionString)
        {
            try
            {
                SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(connectionString);
                if (!string.IsNullOrEmpty(b.Password))
                {
                    b.Password = "*****";
                }

                return b.ToString();
            }
            catch (Exception)
            {
                // Any parse failure returns this fixed text, so the raw string is not returned.
                return "<invalid-connection-string>";
            }
        }
    }
}
