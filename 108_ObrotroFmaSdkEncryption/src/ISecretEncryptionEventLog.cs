/*
 * Receives encryption exceptions and trace messages with format arguments; TraceMsg also takes a
 * boolean routing flag.
 */
namespace Obrotro.Fma.Sdk.Encryption
{
    public interface ISecretEncryptionEventLog
    {
        void LogError(SecretEncryptionException e);
        void TraceMsg(bool toSplunk, string traceMessage, params object[] args);
        void TraceErr(string traceMessage, params object[] args);
    }
}
