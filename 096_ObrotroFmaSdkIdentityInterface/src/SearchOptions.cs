/*
 * Holds paging, recursion, sort and match settings for a search, with a bracketed text form and a
 * name-to-string dictionary form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class SearchOptions : MarshalByRefObject
    {
        /// <summary>
        /// Skip and Limit are plain ints with no checks, so zero or negative values pass through as
        /// given.
        /// </summary>
        public int Skip { get; set; }

        public int Limit { get; set; }

        public bool Recursive { get; set; }

        public SortOrder SortOrder { get; set; }
        public PatternMatchType PatternMatchType { get; set; }

        public override string ToString() => $"[(Skip:{Skip},Limit:{Limit},Recursive:{Recursive}," +
                                             $"SortOrder:{SortOrder},PatternMatchType:{PatternMatchType})]";

        /// <summary>
        /// Numbers are formatted with the invariant culture, so the text does not depend on the
        /// current thread's culture. Skip 20 and Limit 50 give "20" and "50". Booleans give True or
        /// False, and each enum gives its member name.
        /// </summary>
        public IDictionary<string, string> AsDictionary() => new Dictionary<string, string>
                                                                 {
                                                                     { "Skip", Skip.ToString(CultureInfo.InvariantCulture)},
                                                                     { "Limit", Limit.ToString(CultureInfo.InvariantCulture)},
                                                                     { "Recursive", Recursive.ToString()},
                                                                     { "SortOrder", SortOrder.ToString()},
                                                                     { "PatternMatchType", PatternMatchType.ToString()}
                                                                 };
    }
}
