using System;

namespace Obrotro.Xaxd.Utils.Events
{
    /// <summary>
    /// Raising events without the null check at every call site.
    /// </summary>
    public static class EventExtensions
    {
        /// <summary>Calls every handler of <paramref name="handler"/>; nothing when none is subscribed.</summary>
        public static void Fire<T>(this EventHandler<T> handler, object sender, T args) => handler?.Invoke(sender, args);
    }
}
