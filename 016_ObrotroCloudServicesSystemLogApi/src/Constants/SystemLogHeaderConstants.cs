/*
 * Holds the header name that carries a continuation token.
 */
namespace Obrotro.CloudServices.SystemLog.ApiModels.Constants
{
    public static class SystemLogHeaderConstants
    {
        public const string ContinuationToken = "X-CC-ContinuationToken";
    }
}
