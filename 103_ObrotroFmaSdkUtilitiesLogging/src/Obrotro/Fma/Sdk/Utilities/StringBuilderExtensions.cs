/*
 * Exposes a StringBuilder's internal character buffer without copying it, using getters compiled
 * from its private chunk fields when the class is first used. TryGetArraySegment succeeds only
 * when the builder's current chunk starts at offset zero, so that array holds all of the text.
 * Otherwise, or if any getter could not be built, it returns false and the caller needs another
 * path.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace Obrotro.Fma.Sdk.Utilities
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// If the runtime lacks the named field, GetField returns null and Expression.Field throws,
        /// so the catch records the failure and returns a getter that yields default(T).
        /// </summary>
        internal static Func<StringBuilder, T> ReflectedField<T>(string property)
        {
            try
            {
                var field = typeof(StringBuilder).GetField(property, BindingFlags.Instance | BindingFlags.NonPublic);
                var instance = Expression.Parameter(typeof(StringBuilder));

                var fieldExpression = Expression.Field(instance, field);

                return Expression
                    .Lambda<Func<StringBuilder, T>>(fieldExpression, instance)
                    .Compile();
            }
            catch
            {
                SetupFailed = true;
                return sb => default(T);
            }
        }

        private static readonly Func<StringBuilder, int> GetChunkOffset = ReflectedField<int>("m_ChunkOffset");
        private static readonly Func<StringBuilder, int> GetChunkLength = ReflectedField<int>("m_ChunkLength");
        private static readonly Func<StringBuilder, char[]> GetChunkChars = ReflectedField<char[]>("m_ChunkChars");
        /// <summary>
        /// This field has no initializer, so a true value set by the getter initializers above is
        /// not reset when initialization reaches this declaration.
        /// </summary>
        private static bool SetupFailed;

        public static bool TryGetArraySegment(this StringBuilder sb, out ArraySegment<char> result)
        {
            if (SetupFailed || GetChunkOffset(sb) != 0)
            {
                result = default(ArraySegment<char>);
                return false;
            }

            // For example, "abc" held in one chunk of capacity 16 gives a segment of length 3 over
            // the 16-char array, which is shared rather than copied.
            result = new ArraySegment<char>(GetChunkChars(sb), 0, GetChunkLength(sb));
            return true;
        }
    }
}
