using System.Runtime.Serialization;

namespace Obrotro.AppLibrary.Sdk
{
    /// <summary>
    /// Status codes sent over the contract; explicit numbers must stay fixed, and Success and
    /// UnknownError take 0 and 1 implicitly.
    /// </summary>
    [DataContract]
    public enum AppLibraryStatus
    {
        Success,
        UnknownError,
        AppLibraryDatabaseError = 20,
        AppVPackageImportError = 61,
        NoDeletePackageAssociatedWithIsolationGroup = 62,
        AppVPackageNotFound = 63,
        AppVPackageFormatInvalid = 64
    }
}
