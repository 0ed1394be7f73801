/*
 * Data-contract status codes for app library operations; Success and UnknownError take implicit
 * values 0 and 1, the others fixed numbers.
 */
using System.Runtime.Serialization;

namespace Obrotro.AppLibrary.Sdk
{
    [DataContract]
    public enum AppLibraryStatus
    {
        [EnumMember] Success,
        [EnumMember] UnknownError,
        [EnumMember] AppLibraryDatabaseError = 20,
        [EnumMember] AppVPackageImportError = 61,
        [EnumMember] NoDeletePackageAssociatedWithIsolationGroup = 62,
        [EnumMember] AppVPackageNotFound = 63,
        [EnumMember] AppVPackageFormatInvalid = 64
    }
}
