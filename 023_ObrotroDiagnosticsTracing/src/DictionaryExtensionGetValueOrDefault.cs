using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Both overloads treat a null dictionary like a missing key instead of throwing.
    /// </summary>
    public static class DictionaryExtensionGetValueOrDefault
    {
        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <typeparam name="TKey">The type of keys in the dictionary.</typeparam>
        /// <typeparam name="TValue">The type of values in the dictionary.</typeparam>
        /// <param name="dictionary">The dictionary instance.</param>
        /// <param name="key">The key to locate.</param>
        /// <returns>The value associated with the specified key.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            // The null check has to come first, because TryGetValue on a null receiver would
            // throw.
            if (dictionary == null)
                return default(TValue);
            // TryGetValue leaves result at default(TValue) when the key is absent, so its bool
            // result can be ignored here.
            dictionary.TryGetValue(key, out var result);
            return result;
        }

        /// <summary>
        /// Gets the value associated with the specified key,
        /// or the provided default value if the key is not found.
        /// </summary>
        /// <typeparam name="TKey">The type of keys in the dictionary.</typeparam>
        /// <typeparam name="TValue">The type of values in the dictionary.</typeparam>
        /// <param name="dictionary">The dictionary instance.</param>
        /// <param name="key">The key to locate.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value associated with the specified key.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default(TValue))
        {
            // A missing key and a null dictionary both return defaultValue, so the caller cannot
            // tell the two cases apart.
            if (dictionary == null)
                return defaultValue;
            return dictionary.TryGetValue(key, out var result) ? result : defaultValue;
        }
    }
}
