namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Management.Automation;

    /// <summary>
    /// Converts a PSObject to a dictionary, if it's an hashtable.
    /// </summary>
    public static class PSObjectToStringDictionaryConverter
    {
        /// <summary>
        /// Tries to convert the PSObject to a dictionary
        /// </summary>
        /// <param name="inputData">The PSObject to attempt to convert</param>
        /// <returns>The converted dictionary if possible, or null otherwise</returns>
        public static Dictionary<string, string> Convert(PSObject inputData)
        {
            // A dictionary of the exact type is returned as the same instance, without copying.
            Dictionary<string, string> result = inputData.BaseObject as Dictionary<string, string>;
            if (result == null && inputData.BaseObject is IDictionary<string, string> idic)
            {
                // Any other IDictionary of strings is copied into a new Dictionary.
                result = new Dictionary<string, string>(idic);
            }

            if (result == null && inputData.BaseObject is Hashtable hashtable)
            {
                result = new Dictionary<string, string>();
                foreach (DictionaryEntry entry in hashtable)
                {
                    // A key or value that is not a string makes the cast throw instead of
                    // returning null; duplicate keys take the last value.
                    result[(string)entry.Key] = (string)entry.Value;
                }
            }

            return result;
        }
    }
}
