/*
 * Converts string-keyed lookups between PowerShell Hashtables and typed dictionaries. Truncation
 * is applied only on the way into a Dictionary.
 */
using System.Collections;
using System.Collections.Generic;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class LookupConverter
    {
        /// <summary>
        /// Keys and values are stringified and truncated by OperationTextRestrictor, and a null
        /// value stays null. A null hashtable gives an empty dictionary. If two keys become equal
        /// after truncation, Add throws.
        /// </summary>
        public static Dictionary<string,string> HashtableToDictionary(Hashtable hashtable)
        {
            var returnedDictionary = new Dictionary<string,string>(hashtable != null ? hashtable.Count : 0);
            if(hashtable != null)
            {
                foreach(DictionaryEntry entry in hashtable)
                {
                    returnedDictionary.Add(Shared.OperationTextRestrictor.TruncateString(entry.Key.ToString()), entry.Value == null ? null : Shared.OperationTextRestrictor.TruncateString(entry.Value.ToString()));
                }
            }
            return returnedDictionary;
        }

        /// <summary>
        /// Copies entries unchanged; a null input gives an empty Hashtable rather than null.
        /// </summary>
        public static Hashtable DictionaryToHashtable(IDictionary<string, string> lookup)
        {
            var returnedHashtable = new Hashtable(lookup != null ? lookup.Count : 0);
            if (lookup != null)
            {
                foreach (var entry in lookup)
                {
                    returnedHashtable.Add(entry.Key, entry.Value);
                }
            }
            return returnedHashtable;
        }
    }
}
