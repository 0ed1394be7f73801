/*
 * Splits service connection URIs into parts through out parameters and a bool success result.
 * DynamoDB, S3 and Redis URIs are matched with regular expressions; Azure table, blob and
 * DocumentDB URIs go through System.Uri, its path segments and its query string. Every method
 * first sets each out value to an empty string, false or a default, yet a failed parse can still
 * leave some parts filled in. The AWS parsers fill an empty region with DefaultAwsRegion on
 * success, and the Redis parser defaults to port 6379 and database 0.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Obrotro.Xaxd.Utils.Uri
{
    public static class UriParser
    {
        /// <summary>
        /// Region given to DynamoDB and S3 results whose URI matched but named no region.
        /// </summary>
        private const string DefaultAwsRegion = "us-east-1";

        public static bool ParseDynamoDbUri(string uri, out string tableName, out string region, out string accessKey, out string secretKey)
        {
            tableName = string.Empty;
            region = string.Empty;
            accessKey = string.Empty;
            secretKey = string.Empty;

            if (!string.IsNullOrEmpty(uri))
            {
                Match match = Regex.Match(uri, @"^dynamodb:\/\/?([^:]*):?([^@]*)@([^/]*)/(.*)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    accessKey = match.Groups[1].Value;
                    secretKey = match.Groups[2].Value;
                    region = match.Groups[3].Value;
                    tableName = match.Groups[4].Value.Trim('/');
                }
                else
                {
                    match = Regex.Match(uri, @"^dynamodb:\/\/(.*)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        tableName = match.Groups[1].Value;
                    }
                }

                if (match.Success && string.IsNullOrEmpty(region))
                {
                    region = DefaultAwsRegion;
                }

                return match.Success;
            }

            return false;
        }

        public static bool ParseS3Uri(string uri, out string serviceUrl, out bool isHttp, out string bucket, out string keyName, out string region, out string accessKey, out string secretKey)
        {
            bucket = string.Empty;
            keyName = string.Empty;
            region = string.Empty;
            accessKey = string.Empty;
            secretKey = string.Empty;
            serviceUrl = string.Empty;
            isHttp = false;

            if (!string.IsNullOrEmpty(uri))
            {
                Match match = Regex.Match(uri, @"^s3\+(https|http):\/\/([^:]*):([^@]*)@([^/]*)/([^/]*)/([^/]*)/(.*)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (!match.Success)
                {
                    match = Regex.Match(uri, @"^s3\+(https|http):\/\/([^:]*):([^@]*)@([^/]*):(\d+)/([^/]*)/([^/]*)/(.*)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                }

                if (match.Success)
                {
                    isHttp = match.Groups[1].Value.Equals("http", StringComparison.OrdinalIgnoreCase);
                    accessKey = match.Groups[2].Value;
                    secretKey = match.Groups[3].Value;
                    serviceUrl = isHttp ? "http://" + match.Groups[4].Value : "https://" + match.Groups[4].Value;
                    region = match.Groups[5].Value;
                    bucket = match.Groups[6].Value;
                    keyName = match.Groups[7].Value;
                }

                if (!match.Success)
                {
                    match = Regex.Match(uri, @"^s3:\/\/?([^:]*):?([^@]*)@([^/]*)/([^/]*)/(.*)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        accessKey = match.Groups[1].Value;
                        secretKey = match.Groups[2].Value;
                        region = match.Groups[3].Value;
                        bucket = match.Groups[4].Value;
                        keyName = match.Groups[5].Value;
                    }
                }

                if (!match.Success)
                {
                    match = Regex.Match(uri, @"^s3:\/\/([^/]*)/(.*)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        bucket = match.Groups[1].Value;
                        keyName = match.Groups[2].Value;
                    }
                }

                // Runs whether or not a pattern matched. Only outer slashes are removed, so
                // keyName keeps its inner folders.
                bucket = bucket.Trim('/');
                keyName = keyName.Trim('/');

                if (match.Success && string.IsNullOrEmpty(region))
                {
                    region = DefaultAwsRegion;
                }

                return match.Success;
            }

            return false;
        }

        /// <summary>
        /// Builds the same string as RedisUriParser.GetRedisConnectionString and pairs it with the
        /// database number. On failure the pair is an empty string and 0.
        /// </summary>
        public static Tuple<string, int> ParseRedisUri(string uri)
        {
            var result = string.Empty;
            int database = 0;

            if (ParseRedisUri(uri, out string host, out int port, out bool ssl, out database, out string client, out string clientSecret))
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

            return new Tuple<string, int>(result, database);
        }

        public static bool ParseRedisUri(string uri, out string hostname, out int port, out bool ssl, out int database, out string client, out string password)
        {
            hostname = string.Empty;
            port = 6379;
            ssl = false;
            database = 0;
            client = string.Empty;
            password = string.Empty;

            if (!string.IsNullOrEmpty(uri))
            {
                ssl = uri.StartsWith("redis+ssl://", StringComparison.OrdinalIgnoreCase);
                uri = uri.Replace("redis+ssl://", "redis://");

                Match match = Regex.Match(uri, @"^redis:\/\/?([^:]*):?([^@]*)@([^:/]*)(:\d{1,5})?(/\d+)?$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    client = match.Groups[1].Value;
                    password = match.Groups[2].Value;
                    hostname = match.Groups[3].Value;
                    port = string.IsNullOrEmpty(match.Groups[4].Value) ? 6379 : int.Parse(match.Groups[4].Value.TrimStart(':'), CultureInfo.InvariantCulture);
                    database = string.IsNullOrEmpty(match.Groups[5].Value) ? 0 : int.Parse(match.Groups[5].Value.TrimStart('/'), CultureInfo.InvariantCulture);
                }
                else
                {
                    match = Regex.Match(uri, @"^redis:\/\/([^:/]*)(:\d{1,5})?(/\d+)?$", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                    if (match.Success)
                    {
                        hostname = match.Groups[1].Value;
                        port = string.IsNullOrEmpty(match.Groups[2].Value) ? 6379 : int.Parse(match.Groups[2].Value.TrimStart(':'), CultureInfo.InvariantCulture);
                        database = string.IsNullOrEmpty(match.Groups[3].Value) ? 0 : int.Parse(match.Groups[3].Value.TrimStart('/'), CultureInfo.InvariantCulture);
                    }
                }

                return match.Success;
            }

            return false;
        }

        public static bool ParseAzureTableStoreUri(string uri, out string hostNameAndPort, out string protocol, out string accountName, out string tableName, out string accountKey, out bool sharedAccessSignature)
        {
            accountName = string.Empty;
            tableName = string.Empty;
            accountKey = string.Empty;
            hostNameAndPort = string.Empty;
            protocol = string.Empty;
            sharedAccessSignature = false;

            if (string.IsNullOrEmpty(uri))
            {
                return false;
            }

            try
            {
                // UriFormatException from parsing, like any other exception in this block, is
                // swallowed by the empty catch and yields false. Some out values may already be
                // set by then.
                var uriObj = new System.Uri(uri);
                protocol = uriObj.Scheme.Equals("azure+table+http", StringComparison.OrdinalIgnoreCase) ? "http" :
                    (uriObj.Scheme.Equals("azure+table+https", StringComparison.OrdinalIgnoreCase) ? "https" : string.Empty);

                if (protocol.Equals("https", StringComparison.OrdinalIgnoreCase) ||
                    protocol.Equals("http", StringComparison.OrdinalIgnoreCase))
                {
                    if (uriObj.Segments.Length == 3)
                    {
                        hostNameAndPort = uriObj.Authority;
                        accountName = uriObj.Segments[1].Trim(new char[] { '/' });
                        tableName = uriObj.Segments[2].Trim(new char[] { '/' });

                        // A parameter's value is the text after its first = sign, and a repeated
                        // name lets the last one win. SharedAccessSignature must read true or
                        // false; any other value makes bool.Parse throw, and the catch then turns
                        // the result into false.
                        foreach (var queryParam in uriObj.Query.Trim(new char[] { '?' }).Split(new char[] { '&' }))
                        {
                            if (queryParam.StartsWith("accountkey=", StringComparison.OrdinalIgnoreCase))
                            {
                                accountKey = queryParam.Substring(queryParam.IndexOf('=', 0) + 1);
                            }

                            if (queryParam.StartsWith("SharedAccessSignature=", StringComparison.OrdinalIgnoreCase))
                            {
                                sharedAccessSignature = bool.Parse(queryParam.Substring(queryParam.IndexOf('=', 0) + 1));
                            }
                        }

                        // sharedAccessSignature is optional, but all four string parts must be
                        // non-empty.
                        if (!string.IsNullOrEmpty(accountName) && !string.IsNullOrEmpty(tableName) &&
                            !string.IsNullOrEmpty(accountKey) && !string.IsNullOrEmpty(hostNameAndPort))
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        public static bool ParseAzureBlobStoreUri(string uri, out string hostNameAndPort, out string protocol, out string accountName, out string containerName, out string folderAndFileName, out string accountKey, out bool sharedAccessSignature)
        {
            containerName = string.Empty;
            accountName = string.Empty;
            folderAndFileName = string.Empty;
            accountKey = string.Empty;
            hostNameAndPort = string.Empty;
            protocol = string.Empty;
            sharedAccessSignature = false;

            if (string.IsNullOrEmpty(uri))
            {
                return false;
            }

            try
            {
                var uriObj = new System.Uri(uri);
                // Set before the scheme check, so it is filled in even when a wrong scheme makes
                // the result false.
                hostNameAndPort = uriObj.Authority;
                protocol = uriObj.Scheme.Equals("azure+blob+http", StringComparison.OrdinalIgnoreCase) ? "http" :
                    (uriObj.Scheme.Equals("azure+blob+https", StringComparison.OrdinalIgnoreCase) ? "https" : string.Empty);

                if (protocol.Equals("https", StringComparison.OrdinalIgnoreCase) ||
                    protocol.Equals("http", StringComparison.OrdinalIgnoreCase))
                {
                    if(uriObj.Segments.Length >= 4)
                    {
                        accountName = uriObj.Segments[1].Trim(new char[] { '/' });
                        containerName = uriObj.Segments[2].Trim(new char[] { '/' });

                        // Segments from index 3 on are rejoined with single slashes. The trim that
                        // follows removes the slash added before the first one.
                        for (int i = 3; i < uriObj.Segments.Length; i++)
                        {
                            folderAndFileName += "/" + uriObj.Segments[i].Trim(new char[] { '/' });
                        }

                        folderAndFileName = folderAndFileName.Trim(new char[] { '/' });

                        foreach (var queryParam in uriObj.Query.Trim(new char[] { '?' }).Split(new char[] { '&' }))
                        {
                            if (queryParam.StartsWith("accountkey=", StringComparison.OrdinalIgnoreCase))
                            {
                                accountKey = queryParam.Substring(queryParam.IndexOf('=', 0) + 1);
                            }

                            if (queryParam.StartsWith("SharedAccessSignature=", StringComparison.OrdinalIgnoreCase))
                            {
                                sharedAccessSignature = bool.Parse(queryParam.Substring(queryParam.IndexOf('=', 0) + 1));
                            }
                        }

                        if (!string.IsNullOrEmpty(accountName) && !string.IsNullOrEmpty(folderAndFileName) &&
                            !string.IsNullOrEmpty(accountKey) && !string.IsNullOrEmpty(containerName) &&
                            !string.IsNullOrEmpty(hostNameAndPort))
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        public static bool ParseAzureDocumentDBUri(string uri, out string hostNameAndPort, out string protocol, out string accountKey, out string database, out string collection)
        {
            accountKey = string.Empty;
            hostNameAndPort = string.Empty;
            protocol = string.Empty;
            collection = string.Empty;
            database = string.Empty;

            if (string.IsNullOrEmpty(uri))
            {
                return false;
            }

            try
            {
                var uriObj = new System.Uri(uri);
                protocol = uriObj.Scheme.Equals("azure+documentdb+http", StringComparison.OrdinalIgnoreCase) ? "http" :
                    (uriObj.Scheme.Equals("azure+documentdb+https", StringComparison.OrdinalIgnoreCase) ? "https" : string.Empty);

                if (protocol.Equals("https", StringComparison.OrdinalIgnoreCase) ||
                    protocol.Equals("http", StringComparison.OrdinalIgnoreCase))
                {
                    if (uriObj.Segments.Length == 3)
                    {
                        hostNameAndPort = uriObj.Authority;
                        database = uriObj.Segments[1].Trim(new char[] { '/' });
                        collection = uriObj.Segments[2].Trim(new char[] { '/' });

                        // Only accountkey parameters are read, case-insensitively, and the last
                        // one wins. A URI without one can parse but returns false.
                        foreach (var queryParam in uriObj.Query.Trim(new char[] { '?' }).Split(new char[] { '&' }).Where(queryParam => queryParam.StartsWith("accountkey=", StringComparison.OrdinalIgnoreCase)))
                        {
                            accountKey = queryParam.Substring(queryParam.IndexOf('=', 0) + 1);
                        }

                        if (!string.IsNullOrEmpty(accountKey) && !string.IsNullOrEmpty(hostNameAndPort) && !string.IsNullOrEmpty(database) && !string.IsNullOrEmpty(collection))
                        {
                            return true;
                        }
                    }
                }
            }
            catch { }

            return false;
        }
    }
}
