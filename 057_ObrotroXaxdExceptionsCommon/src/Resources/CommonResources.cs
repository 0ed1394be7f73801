/*
 * Builds the ResourceManager on first access and reuses it; each property looks up its key for
 * Culture.
 */
namespace Obrotro.Xaxd.Exceptions.Common.Resources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>Strongly typed access to CommonResources.resx.</summary>
    internal static class CommonResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("Obrotro.Xaxd.Exceptions.Common.Resources.CommonResources", typeof(CommonResources).Assembly);

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString uses the current UI culture while Culture is null, and returns null for a
        /// missing key.
        /// </summary>
        internal static string MissingHeaderErrorFormat => ResourceManager.GetString("MissingHeaderErrorFormat", Culture);

        internal static string ObjectValidationFailed => ResourceManager.GetString("ObjectValidationFailed", Culture);
    }
}
