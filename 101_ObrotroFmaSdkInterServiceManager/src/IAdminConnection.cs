/*
 * Runs a caller's operation on a T channel, adding the given message headers.
 */
using System.ServiceModel.Channels;

namespace Obrotro.Fma.Sdk.InterServiceManager;

public interface IAdminConnection<T> where T : class
{
    TResult CallAndRetry<TResult>(
      Func<T, TResult> operation,
      IEnumerable<MessageHeader> headersToAdd);
}
