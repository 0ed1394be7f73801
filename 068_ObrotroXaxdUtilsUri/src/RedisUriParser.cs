using System;

namespace Obrotro.Xaxd.Utils.Uri
{
    public static class RedisUriParser
    {
        public static string GetRedisConnectionString(string connectionString, out int database)
        {
            var result = string.Empty;

            if (UriParser.ParseRedisUri(connectionString, out string host, out int port, out bool ssl, out database, out string client, out string clientSecret))
            {
                result = $"{host}:{port},ssl={ssl}";
                if (!string.IsNullOrEmpty(client))
                {
                    result = $"{result},name={client}";
                }

                if (!string.IsNullOrEmpty(clientSecret))
                {
                    result = $"{result},password={clientSecret}";
                }

                result += $",abortConnect=false,defaultDatabase={database}";
            }

            // Empty when parsing fails, and database is then 0.
            return result;
        }
    }
}
