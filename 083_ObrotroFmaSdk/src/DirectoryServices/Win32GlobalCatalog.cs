/*
 * Wraps a framework GlobalCatalog so that callers obtain searchers bound to it through
 * IGlobalCatalog.
 */
using System.DirectoryServices.ActiveDirectory;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32GlobalCatalog : Disposable<GlobalCatalog>, IGlobalCatalog
    {
        internal Win32GlobalCatalog(GlobalCatalog gc) : base(gc) { }

        #region IGlobalCatalog Members

        /// <summary>
        /// Every call yields a new searcher, which the caller owns and should dispose.
        /// </summary>
        public IDirectorySearcher GetDirectorySearcher() => new Win32DirectorySearcher(Wrapped.GetDirectorySearcher());

        #endregion
    }
}
