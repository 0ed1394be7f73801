namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Names the storage kind; renaming members changes their string and parsed forms.
    /// </summary>
    public enum StorageType
    {
        OsDiskStorage,
        PersonalvDiskStorage,
        TemporaryStorage,
        // Names Set- and Remove-HypHostingUnitStorage use for the default (OS disk) storage.
        Storage = OsDiskStorage,
        Unspecified = OsDiskStorage
    }
}
