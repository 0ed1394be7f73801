namespace Obrotro.Xaxd.Exceptions.Common
{
    /// <summary>
    /// The gRPC trailer keys the exceptions of this part attach to the RpcException they map to (gRPC
    /// keys are lower case).
    /// </summary>
    public static class MetadataName
    {
        public const string InternalStatusMetadataName = "internalstatuscode";
        public const string ObjectIdMetadataName = "objectid";
        public const string ObjectTypeMetadataName = "objecttype";
        public const string TransactionId = "obrotro-transactionid";
    }
}
