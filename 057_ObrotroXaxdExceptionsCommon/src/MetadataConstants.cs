// Missing piece written from its callers: the gRPC trailer keys and internal-status values the
// exceptions of this part attach to the RpcException they map to (the same keys the Create/Update/DeleteFailed exceptions write; gRPC keys are lower case).
namespace Obrotro.Xaxd.Exceptions.Common
{
    public static class MetadataName
    {
        public const string InternalStatusMetadataName = "internalstatuscode";
        public const string ObjectIdMetadataName = "objectid";
        public const string ObjectTypeMetadataName = "objecttype";
        public const string TransactionId = "obrotro-transactionid";
    }

    public static class MetadataValue
    {
        public const string ObjectAlreadyExists = "ObjectAlreadyExists";
        public const string ObjectNotFound = "ObjectNotFound";
        public const string RequiredHeaderMissing = "RequiredHeaderMissing";
        public const string ResourceNotFound = "ResourceNotFound";
    }
}
