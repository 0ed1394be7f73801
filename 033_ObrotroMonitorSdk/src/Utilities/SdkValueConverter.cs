/*
 * Maps SDK values to PowerShell values through a dictionary. The indexer looks up forward and
 * ConvertToSdkValue looks up in reverse by text.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.Monitor.Sdk.Utilities
{
    public class SdkValueConverter<TSdk, TPosh> : ISdkValueConverter
    {
        public Dictionary<TSdk, TPosh> Mapping { get; set; }

        public bool HasConversionForNull { get; set; }

        public TPosh PoshValueForNull { get; set; }

        public TPosh this[TSdk sdkValue]
        {
            get
            {
                // A null key returns PoshValueForNull only when HasConversionForNull is set, and
                // otherwise throws. A key missing from Mapping throws KeyNotFoundException from
                // the dictionary.
                if (sdkValue == null)
                {
                    if (HasConversionForNull)
                    {
                        return PoshValueForNull;
                    }
                    throw new ArgumentNullException("sdkValue", "Null conversion not specified");
                }
                return Mapping[sdkValue];
            }
        }

        /// <summary>
        /// This scans the keys and compares text, ordinally and case-sensitively, so the first key
        /// in enumeration order whose mapped value matches wins. For example, with {A→"x"}, "x"
        /// returns A and "X" throws ArgumentException.
        /// </summary>
        public object ConvertToSdkValue(object poshValue)
        {
            foreach (TSdk sdkValue in Mapping.Keys)
            {
                if (Mapping[sdkValue].ToString().Equals(poshValue.ToString()))
                {
                    return sdkValue;
                }
            }
            throw new ArgumentException("Unrecognised value", "poshValue");
        }
    }
}
