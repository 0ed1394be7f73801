/*
 * Turns dictionary lookups and removals into callbacks, and converts between Hashtable and string
 * dictionaries. Get and Remove call success with the value they found, or failure otherwise, and
 * return the same dictionary so calls can chain. The converters return a new empty result for null
 * input.
 */
namespace Obrotro.Xaxd.Utils.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    public static class DictionaryExtensionMethods
    {
        public static ConcurrentDictionary<T1, T2> Remove<T1, T2>(this ConcurrentDictionary<T1, T2> dict, T1 key, Action<T2> success, Action failure = null)
        {
            // By the time success runs, its value has already been removed from the dictionary.
            if (dict.TryRemove(key, out var value)) { success?.Invoke(value); }
            else { failure?.Invoke(); }
            return dict;
        }

        public static ConcurrentDictionary<T1, T2> Get<T1, T2>(this ConcurrentDictionary<T1, T2> dict, T1 key, Action<T2> success, Action failure = null)
        {
            if (dict.TryGetValue(key, out var value)) { success?.Invoke(value); }
            else { failure?.Invoke(); }
            return dict;
        }

        public static Dictionary<string, string> HashtableToDictionary(this Hashtable hashtable) {
            if (hashtable != null) {
                var dict = new Dictionary<string, string>(hashtable.Count);
                foreach (DictionaryEntry item in hashtable) {
                    // Keys are converted with ToString, so distinct keys with the same text, such
                    // as the integer 1 and the string "1", make Add throw. Null values stay null.
                    dict.Add(item.Key.ToString(), item.Value?.ToString());
                }
                return dict;
            } else {
                return new Dictionary<string, string>();
            }
        }

        public static Hashtable DictionaryToHashtable(this IDictionary<string, string> lookup) {
            if (lookup != null) {
                var hashtable = new Hashtable(lookup.Count);
                foreach (var item in lookup) {
                    hashtable.Add(item.Key, item.Value);
                }
                return hashtable;
            } else {
                return new Hashtable();
            }
        }
    }
}
