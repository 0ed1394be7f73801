/*
 * Holds a filter's type, mode, encoded value and boolean expression as read-only values. A nested
 * Evidence type pairs a filter type and an index with one named byte-array input. Both
 * constructors turn their type text into enums with Enum.Parse. An unknown name therefore throws
 * ArgumentException, and a null one throws ArgumentNullException, before anything is stored.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.Document
{
    public class FilterProxy
    {
        public FilterProxy(string filtertype, string filterMode, string filterValue, GpBoolean expression)
        {
            // The mode is parsed before the type, so when both strings are bad, the exception
            // raised is the one for the mode.
            this.FilterMode = (Obrotro.GroupPolicy.Contracts.FilterMode)Enum.Parse(typeof(Obrotro.GroupPolicy.Contracts.FilterMode), filterMode);
            this.FilterType = (Obrotro.GroupPolicy.Contracts.FilterType)Enum.Parse(typeof(Obrotro.GroupPolicy.Contracts.FilterType), filtertype);
            this.Base64Value = filterValue;
            this.Expression = expression;
        }

        internal Obrotro.GroupPolicy.Contracts.FilterType FilterType { get; }

        internal Obrotro.GroupPolicy.Contracts.FilterMode FilterMode { get; }

        internal string Base64Value { get; }

        internal GpBoolean Expression { get; }

        public class Evidence
        {
            /// <summary>
            /// Only the type text is checked. The index and the key/value pair are stored exactly
            /// as given.
            /// </summary>
            public Evidence(string filterType, int index, KeyValuePair<string, GpByteArray> data)
            {
                this.FilterType = (Obrotro.GroupPolicy.Contracts.FilterType)Enum.Parse(typeof(Obrotro.GroupPolicy.Contracts.FilterType), filterType);
                this.Index = index;
                this.InputData = data;
            }

            internal Obrotro.GroupPolicy.Contracts.FilterType FilterType { get; }

            internal int Index { get; }

            internal KeyValuePair<string, GpByteArray> InputData { get; }
        }
    }
}
