/*
 * Client for a T service contract, where each call is a delegate run on a T channel with
 * ExtraHeadersToSend attached.
 */
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace Obrotro.Fma.Sdk.InterServiceManager;

public interface IWcfClientBase<T> where T : class
{
    IEnumerable<MessageHeader> ExtraHeadersToSend { get; set; }

    /// <summary>
    /// CallerMemberName fills methodName with the calling member's name when it is omitted, so
    /// callers need not pass it.
    /// </summary>
    void CallAndRetry(Action<T> operation, [CallerMemberName] string methodName = "");

    TResult CallAndRetry<TResult>(Func<T, TResult> operation, [CallerMemberName] string methodName = "");

    TResult DoUntil<TResult>(Func<T, TResult> operation, Func<TResult, bool> untilCondition);

    void Foreach(Action<T> operation);

    void RegisteredCallAndRetry(Action<T> operation, string methodName);

    TResult RegisteredCallAndRetry<TResult>(Func<T, TResult> operation, string methodName);
}
