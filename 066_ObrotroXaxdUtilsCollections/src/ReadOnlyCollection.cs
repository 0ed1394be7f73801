/*
 * Each T gets its own nested static class, so Empty returns one shared empty array per element
 * type instead of allocating.
 */
namespace Obrotro.Xaxd.Utils.Collections {
    using System;
    using System.Collections.Generic;

    public static class ReadOnlyCollection {
        private static class CachedValueProvider<T> {
            internal static readonly IReadOnlyCollection<T> Value = Array.Empty<T>();
        }

        public static IReadOnlyCollection<T> Empty<T>() => CachedValueProvider<T>.Value;
    }
}
