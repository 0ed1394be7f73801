namespace Obrotro.MachineCreation.Sdk
{
    using System;

    /// <summary>
    /// The parts of the hypervisor provider's (Obrotro.Host.Sdk) path rules that this snap-in's path
    /// resolution uses: the drive name, the separator that ends it, and the calls in extension form.
    /// </summary>
    internal static class ProviderHelper
    {
        /// <summary>
        /// Name of the hypervisor provider's drive (its root is "XDHyp:\").
        /// </summary>
        internal const string XdPath = "XDHyp";

        /// <summary>
        /// The character that ends the drive name in a provider path.
        /// </summary>
        internal const char XdSeparator = ':';

        internal static bool IsHostingUnitProvider(this string fullProviderName)
        {
            return Obrotro.Host.Sdk.ProviderHelper.IsHostingUnitProvider(fullProviderName);
        }

        /// <summary>
        /// Splits a path that follows the drive name into its segments.
        /// </summary>
        internal static string[] StripDriveAndSplitPath(this string path)
        {
            return Obrotro.Host.Sdk.ProviderHelper.StripDriveAndSplitPath(path, Obrotro.Host.Sdk.ProviderHelper.PathSeparator);
        }
    }
}
