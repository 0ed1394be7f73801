/*
 * Keeps parameter set names as compile-time constants so they can be used as attribute arguments.
 * Each constant's value is the same as its own name.
 */
namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Parameter set names shared by the metadata cmdlets.
    /// </summary>
    internal static class Parameters
    {
        internal static class Where
        {
            public const string ById = "ById";
            public const string ByIdMap = "ByIdMap";
            public const string ByName = "ByName";
            public const string ByNameMap = "ByNameMap";
            public const string ByInputObject = "ByInputObject";
            public const string ByInputObjectMap = "ByInputObjectMap";
        }
    }
}
