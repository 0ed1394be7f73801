/*
 * Holds a framework DirectoryContext behind the IDirectoryContext abstraction. Code in this
 * assembly reads it back through the internal Context property.
 */
namespace Obrotro.Fma.Sdk.DirectoryServices
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    internal class Win32DirectoryContext : IDirectoryContext
    {
        public Win32DirectoryContext(SdcActiveDirectory.DirectoryContext context)
        {
            this.Context = context;
        }

        internal SdcActiveDirectory.DirectoryContext Context { get; private set; }
    }
}
