using System;
using System.Collections.Concurrent;

namespace Obrotro.Xaxd.Utils.EnumCache
{
    /// <summary>
    /// Caches the text of enum values in one format, so hot paths format each value once.
    /// </summary>
    public sealed class EnumToStringCache
    {
        /// <summary>Values formatted with "G": the member name, or the number when none matches.</summary>
        public static readonly EnumToStringCache FormatGCache = new EnumToStringCache("G");

        private readonly string _format;
        private readonly ConcurrentDictionary<Enum, string> _cache = new ConcurrentDictionary<Enum, string>();

        private EnumToStringCache(string format)
        {
            _format = format;
        }

        public string FormatEnumValue(Enum value)
        {
            return _cache.GetOrAdd(value, v => v.ToString(_format));
        }
    }
}
