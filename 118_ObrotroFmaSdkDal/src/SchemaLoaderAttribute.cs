using System;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Designate a function as a schema loader.
    /// </summary>
    /// <remarks>
    /// <para>The function must be a public static function that takes a DatabaseType (and optionally the feature collection)
    /// and returns a collection of ComponentSchemas.</para>
    /// </remarks>
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = false)]
    public sealed class SchemaLoaderAttribute : System.Attribute
    {
        public SchemaLoaderAttribute()
        {
        }
    }
}
