namespace Obrotro.CloudServices.Cws.Api.Constants
{
    /// <summary>
    ///     System Log Header constants.
    /// </summary>
    public static class SystemLogHeaderConstants
    {
        /// <summary>
        ///     The continuation token name portion of the continuation token header.
        /// </summary>
        public const string ContinuationToken = @"X-CC-ContinuationToken";
    }
}
