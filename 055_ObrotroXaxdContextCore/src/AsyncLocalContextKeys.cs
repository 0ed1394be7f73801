/*
 * Holds constant string names for the transaction id and bearer token info entries.
 */
namespace Obrotro.Xaxd.Context.Core;

public static class AsyncLocalContextKeys
{
    public const string TransactionId = "Obrotro-TransactionId";
    public const string BearerTokenInfo = "Obrotro-Bearer-Token-Info";
}
