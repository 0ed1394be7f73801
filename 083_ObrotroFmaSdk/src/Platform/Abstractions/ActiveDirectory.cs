using Obrotro.Fma.Sdk.Abstractions;
using Obrotro.Fma.Sdk.DirectoryServices;

namespace Obrotro.Fma.Sdk.Platform.Abstractions
{
    /// <summary>
    /// Static entry to the <see cref="IActiveDirectory"/> of <see cref="PlatformAbstractions.Current"/>.
    /// </summary>
    public static class ActiveDirectory
    {
        /// <summary>
        /// The entry is disposable and belongs to the caller.
        /// </summary>
        public static IDirectoryEntry CreateDirectoryEntry(string path) => PlatformAbstractions.Current.ActiveDirectory.CreateDirectoryEntry(path);
    }
}
