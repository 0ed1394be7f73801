/*
 * Holds string constants in two groups: metric names that label timings of cache, table,
 * document-store, serialization and request-stage operations, and HTTP header names. Most header
 * names are declared as aliases of CustomHeader members, so both classes share one value per
 * header, while a few are repeated here as literals. Because every member is const, the compiler
 * copies each value into the assemblies that use it, so a changed value reaches them only after
 * they are rebuilt.
 */
namespace Obrotro.Xaxd.Common.Headers
{
    public static class Constants
    {
        public const string PerformanceMetrics = "DS_PerformanceMetrics";
        public const string AuthorizationMetrics = "AuthorizationTime";
        public const string AuthenticationMetrics = "AuthenticationTime";
        public const string CompressionMetrics = "CompressionTime";
        public const string TotalMetrics = "TotalTime";

        // Metrics for in-memory cache
        public const string InMemoryCacheLookupMetrics = "InMemoryCacheLookupTime";
        public const string InMemoryCacheSetMetrics = "InMemoryCacheSetTime";
        public const string InMemoryCacheRemoveMetrics = "InMemoryCacheRemoveTime";
        public const string InMemoryCacheRemoveAllMetrics = "InMemoryCacheRemoveAllTime";

        // Metrics for Redis Cache
        public const string RedisCacheLookupMetrics = "RedisCacheLookupTime";
        public const string RedisCacheExpiryMetrics = "RedisCacheExpiryTime";
        public const string RedisCacheSetMetrics = "RedisCacheSetTime";
        public const string RedisCacheRemoveMetrics = "RedisCacheRemoveTime";
        public const string RedisCacheRemoveAllMetrics = "RedisCacheRemoveAllTime";

        public const string RedisCacheLockReleaseMetrics = "RedisCacheLockReleaseTime";
        public const string RedisCacheLockTakeMetrics = "RedisCacheLockTakeTime";
        public const string RedisCachePublishMetrics = "RedisCachePublishTime";
        public const string RedisStringGetMetrics = "RedisStringGet";
        public const string RedisHashGetAllMetrics = "RedisHashGetAllTime";
        public const string RedisDeleteMetrics = "RedisDeleteTime";

        // Metrics for Redis
        public const string RedisSetMembersMetrics = "RedisSetMembersTime";
        public const string RedisTransactionCommitMetrics = "RedisTransactionCommitTime";
        public const string RedisScriptEvalMetrics = "RedisScriptEvalTime";

        // Azure table metrics
        public const string AzureTableRetrieveMetrics = "AzureTableRetrieveTime";
        public const string AzureTableReplaceMetrics = "AzureTableReplaceTime";
        public const string AzureTableInsertMetrics = "AzureTableInsertTime";
        public const string AzureTableInsertOrReplaceMetrics = "AzureTableInsertOrReplaceTime";
        public const string AzureTableInsertOrMergeMetrics = "AzureTableInsertOrMergeTime";
        public const string AzureTableMergeMetrics = "AzureTableMergeTime";
        public const string AzureTableDeleteMetrics = "AzureTableDeleteTime";

        // Foundatio Redis cache metrics
        public const string FoundatioRedisCacheLookupMetrics = "RedisCacheLookupTime";
        public const string FoundatioRedisCacheSetMetrics = "RedisCacheSetTime";
        public const string FoundatioRedisCacheRemoveMetrics = "RedisCacheRemoveTime";
        public const string FoundatioRedisCacheRemoveAllMetrics = "RedisCacheRemoveAllTime";

        // MemCache metrics
        public const string MemcacheLookupMetrics = "MemCacheLookupTime";

        // DynamoDb metrics
        public const string DynamodDbGetMetrics = "DynamodDBGetTime";
        public const string DynamodDbBatchGetMetrics = "DynamodDBBatchGetTime";
        public const string DynamodDbPutMetrics = "DynamodDBPutTime";
        public const string DynamodDbUpdateMetrics = "DynamodDBUpdateTime";
        public const string DynamodDbScanMetrics = "DynamodDBScanTime";
        public const string DynamodDbQueryMetrics = "DynamodDBQueryTime";
        public const string DynamodDbDeleteMetrics = "DynamodDBDeleteTime";
        public const string DynamodDbBatchDeleteMetrics = "DynamodDBBatchDeleteTime";

        /// <summary>
        /// The DocumentDb names have no heading comment but follow the pattern used above:
        /// operation name plus Time.
        /// </summary>
        public const string DocumentDbReadDocumentMetrics = "DocumentDbReadDocumentTime";
        public const string DocumentDbUpsertDocumentMetrics = "DocumentDbUpsertDocumentTime";
        public const string DocumentDbDeleteDocumentMetrics = "DocumentDbDeleteDocumentTime";
        public const string DocumentDbInstallStoredProcedureMetrics = "DocumentDbInstallStoredProcedureTime";
        public const string DocumentDbInstallTriggerMetrics = "DocumentDbInstallTriggerTime";

        public const string HierarchicalKeyMultiValueItemDictionaryConversionMetrics
            = "HierarchicalKeyMultiValueItemDictionaryConversionTime";

        public const string HierarchicalKeyMultiValueItemTableEntityConversionMetrics
            = "HierarchicalKeyMultiValueItemTableEntityConversionTime";

        public const string AclDeserializeMetricsMetrics = "AclDeserializeTime";

        /// <summary>
        /// The value equals the constant's own name, unlike the metric constants, whose values
        /// differ from their identifiers; MS_OwinContext below follows the same pattern.
        /// </summary>
        public const string MS_QueryNameValuePairs = "MS_QueryNameValuePairs";

        public const string MS_OwinContext = "MS_OwinContext";

        public const string JsonDeserializeMetrics = "JsonDeserializeTime";

        public const string JsonSerializeMetrics = "JsonSerializeTime";

        public const string IncludeMetrics = "IncludeMetrics";

        // HTTP headers / HTTP header related constants.
        public const string ResponseTimeHeader = "X-Response-Time";

        /// <summary>
        /// Declared as a literal rather than an alias, though CustomHeader.ApiVersionHeader holds
        /// the same text; editing one does not change the other, and the same holds for
        /// ProcessingNodeHeader below.
        /// </summary>
        public const string ApiVersionHeader = "X-Api-Version";

        public const string ProcessingNodeHeader = "X-XD-ProcessingNode";

        /// <summary>
        /// From here down each header constant aliases the CustomHeader member of the same name,
        /// including CwcTransactionId, ObviNexIdentityProcessingTimeHeader and the Zipkin names, so
        /// the header text is defined in one place; a const may refer to another const because both
        /// are fixed at compile time.
        /// </summary>
        public const string TransactionIdHeader = CustomHeader.TransactionIdHeader;

        /// <summary>
        /// GetCorrelationId reads this header first and falls back to TransactionIdHeader only when
        /// this key is absent.
        /// </summary>
        public const string CorrelationIdHeader = CustomHeader.CorrelationIdHeader;

        public const string CustomerIdHeader = CustomHeader.CustomerIdHeader;

        public const string ControlPlaneIdHeader = CustomHeader.ControlPlaneIdHeader;

        public const string CwcTransactionId = CustomHeader.CwcTransactionId;

        public const string ObviNexIdentityProcessingTimeHeader = CustomHeader.ObviNexIdentityProcessingTimeHeader;

        /// <summary>
        /// Start time stamp for request processing.
        /// </summary>
        public const string RequestProcessingStartTimeStamp = CustomHeader.RequestProcessingStartTimeStamp;

        /// <summary>
        /// Ending time stamp for request processing.
        /// </summary>
        public const string RequestProcessingEndTimeStamp = CustomHeader.RequestProcessingEndTimeStamp;

        /// <summary>
        /// GetVirtualSiteId looks this name up only after the VirtualSiteId and X-XD-VirtualSiteId
        /// keys are both absent.
        /// </summary>
        public const string VirtualSiteIdHeader = CustomHeader.VirtualSiteIdHeader;

        /// <summary>
        /// Zipkin B3 propagation names for the trace and span identifiers.
        /// </summary>
        public const string ZipkinTraceId = CustomHeader.ZipkinTraceId;

        public const string ZipkinSpanId = CustomHeader.ZipkinSpanId;
    }
}
