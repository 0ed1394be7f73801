namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    /// Shared values of the metadata cmdlets.
    /// </summary>
    public static class Utils
    {
        /// <summary>Characters a metadata property name may not hold.</summary>
        public const string ReservedChars = "\\/;:#.*?=<>|[]()\"'";
    }
}
