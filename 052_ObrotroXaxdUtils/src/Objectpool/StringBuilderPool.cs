using System.Collections.Concurrent;
using System.Text;

namespace Obrotro.Xaxd.Utils.Objectpool
{
    /// <summary>
    /// A shared pool of StringBuilders: Allocate takes an empty one, Free clears it and gives it back.
    /// </summary>
    public static class StringBuilderPool
    {
        private const int MaxPooled = 64;
        private const int MaxRetainedCapacity = 4096;
        private static readonly ConcurrentBag<StringBuilder> Pool = new ConcurrentBag<StringBuilder>();

        public static StringBuilder Allocate()
        {
            return Pool.TryTake(out var builder) ? builder : new StringBuilder();
        }

        public static void Free(StringBuilder builder)
        {
            if (builder == null || builder.Capacity > MaxRetainedCapacity || Pool.Count >= MaxPooled)
            {
                return;
            }
            builder.Clear();
            Pool.Add(builder);
        }
    }
}
