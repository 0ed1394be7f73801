/*
 * Reports whether a key/value pair equals the default pair, with a default key and value.
 */
namespace Obrotro.Xaxd.Utils
{
    using System;
    using System.Collections.Generic;

    public static class KeyValuePairExtensions {
        public static bool IsNull<T, TU>(this KeyValuePair<T, TU> pair){
            return pair.Equals(new KeyValuePair<T, TU>());
        }
    }
}
