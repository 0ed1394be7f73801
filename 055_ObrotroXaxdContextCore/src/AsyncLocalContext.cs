/*
 * Keeps named values that flow with the current async execution context: a concurrent map holds
 * one AsyncLocal slot per name, created on first Set and reused after that.
 */
using System;
using System.Collections.Concurrent;

namespace Obrotro.Xaxd.Context.Core;

public class AsyncLocalContext : IAsyncLocalContext
{
    private readonly ConcurrentDictionary<string, System.Threading.AsyncLocal<object>> _state = new();

    public void Set(string name, object data) =>
        _state.GetOrAdd(name, 
            _ => new System.Threading.AsyncLocal<object>()
            ).Value = data;

    public T Get<T>(string name)
    {
        var data = _state.TryGetValue(name, out System.Threading.AsyncLocal<object> value) ? value.Value : null;

        // A missing name and a stored null both return default(T); a non-null value of another
        // type throws.
        if (data == null)
            return default;
        
        if (data is T typed)
            return typed;
        
        throw new InvalidCastException($"Object stored with key: {name} is not of type: {typeof(T)}.");
    }
}
