using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Caches one StringBuilder per thread so that building log lines does not allocate on every
    /// call.
    /// </summary>
    public static class ThreadStaticStringBuilder
    {
        #region Constant Fields

        public const Int32 DefaultCapacity = 32;
        /// <summary>
        /// A builder whose capacity grows past this is dropped instead of cached, so one huge
        /// message does not hold memory on the thread for good.
        /// </summary>
        public const Int32 MaxCachedCapacity = 512;

        #endregion

        /// <summary>
        /// ThreadStatic gives each thread its own slot. Fields with initializers would run only on
        /// the first thread, so this field relies on null meaning empty.
        /// </summary>
        [ThreadStatic]
        private static StringBuilder CachedInstance;

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static StringBuilder GetLocal()
        {
            // The cached builder stays in the slot while in use. Nesting GetLocal calls on the
            // same thread would therefore hand out the same builder twice.
            var builder = CachedInstance;
            if (builder == null)
                return new StringBuilder(String.Empty, 0, 0, DefaultCapacity);

            builder.Length = 0;
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static StringBuilder GetLocal(String value)
        {
            var builder = CachedInstance;
            // The capacity equals the value's length, so the first Append makes it grow. value
            // must not be null.
            if (builder == null)
                return new StringBuilder(value, 0, value.Length, value.Length);

            builder.Length = 0;
            builder.Append(value);
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static StringBuilder GetLocal(Int32 capacity)
        {
            var builder = CachedInstance;
            if (builder == null)
                return new StringBuilder(String.Empty, 0, 0, capacity);

            builder.Length = 0;
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static StringBuilder GetLocal(String value, Int32 capacity)
        {
            var builder = CachedInstance;
            if (builder == null)
                return new StringBuilder(value, 0, value.Length, capacity);

            builder.Length = 0;
            builder.Append(value);
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static void ReleaseLocal(StringBuilder sb)
        {
            // The StringBuilder would grow big or already big because of huge Capacity and/or Length
            // Don't overflow CachedInstance's cache and reclaim some memory for garbage collector
            if (sb.Capacity > MaxCachedCapacity)
                CachedInstance = null;
            else
                CachedInstance = sb;

        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal static String ReleaseLocalToString(StringBuilder sb)
        {
            // The StringBuilder would grow big or already big because of huge Capacity and/or Length
            // Don't overflow CachedInstance's cache and reclaim some memory for garbage collector
            if (sb.Capacity > MaxCachedCapacity)
                CachedInstance = null;
            else
                CachedInstance = sb;

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static StringBuilder Acquire()
        {
            // Acquire empties the slot while the builder is out, so a nested Acquire gets a fresh
            // builder instead of sharing one.
            var builder = Interlocked.Exchange(ref CachedInstance, null);
            if (builder == null)
                return new StringBuilder(String.Empty, 0, 0, DefaultCapacity);

            builder.Length = 0;
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static StringBuilder Acquire(String value)
        {
            var builder = Interlocked.Exchange(ref CachedInstance, null);
            if (builder == null)
                return new StringBuilder(value, 0, value.Length, value.Length);

            builder.Length = 0;
            builder.Append(value);
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static StringBuilder Acquire(Int32 capacity)
        {
            var builder = Interlocked.Exchange(ref CachedInstance, null);
            if (builder == null)
                return new StringBuilder(String.Empty, 0, 0, capacity);

            builder.Length = 0;
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static StringBuilder Acquire(String value, Int32 capacity)
        {
            var builder = Interlocked.Exchange(ref CachedInstance, null);
            if (builder == null)
                return new StringBuilder(value, 0, value.Length, capacity);

            builder.Length = 0;
            builder.Append(value);
            return builder;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Release(StringBuilder sb)
        {
            // The StringBuilder would grow big or already big because of huge Capacity and/or Length
            // Don't overflow CachedInstance's cache and reclaim some memory for garbage collector
            if (sb.Capacity <= MaxCachedCapacity)
                CachedInstance = sb;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static String ReleaseToString(StringBuilder sb)
        {
            // The StringBuilder would grow big or already big because of huge Capacity and/or Length
            // Don't overflow CachedInstance's cache and reclaim some memory for garbage collector
            if (sb.Capacity <= MaxCachedCapacity)
                CachedInstance = sb;

            return sb.ToString();
        }

        /// <summary>
        /// Drops this thread's cached builder. Other threads keep theirs.
        /// </summary>
        internal static void Clear()
        {
            CachedInstance = null;
        }
    }
}
