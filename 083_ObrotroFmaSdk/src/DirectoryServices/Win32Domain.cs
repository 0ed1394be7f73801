/*
 * Wraps a framework Domain for IDomain, with disposal handled by the Disposable base. Forest and
 * GetDirectoryEntry hand back new wrapper objects on every call.
 */
using System.DirectoryServices.ActiveDirectory;

namespace Obrotro.Fma.Sdk.DirectoryServices
{
    internal class Win32Domain : Disposable<Domain>, IDomain
    {
        public Win32Domain(Domain src) : base(src) { }

        #region IDomain Members

        public IForest Forest => new Win32Forest(Wrapped.Forest);

        public string Name => Wrapped.Name;

        public IDirectoryEntry GetDirectoryEntry() => new Win32DirectoryEntry(Wrapped.GetDirectoryEntry());
        #endregion
    }
}
