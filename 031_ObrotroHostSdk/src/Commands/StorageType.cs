namespace Obrotro.Host.Sdk.Commands
{
    /// <summary>
    /// Names the storage kind; renaming members changes their string and parsed forms.
    /// </summary>
    public enum StorageType
    {
        OSStorage,
        PersonalvDiskStorage,
        TemporaryStorage
    }
}
