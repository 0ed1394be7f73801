/*
 * Wraps a framework Forest as IForest. It derives from Wrapper rather than Disposable, matching
 * IForest, which does not extend IDisposable.
 */
using System.DirectoryServices.ActiveDirectory;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32Forest : Wrapper<Forest>, IForest
    {
        public Win32Forest(Forest src) : base(src) { }

        #region IForest Members

        public string Name => this.Wrapped.Name;

        /// <summary>
        /// Each call locates a global catalog anew and returns a disposable wrapper for it.
        /// </summary>
        public IGlobalCatalog FindGlobalCatalog() => new Win32GlobalCatalog(Wrapped.FindGlobalCatalog());
        #endregion
    }
}
