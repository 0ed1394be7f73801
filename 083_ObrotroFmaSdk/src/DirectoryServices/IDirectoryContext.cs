namespace Obrotro.Fma.Sdk.DirectoryServices
{
    /// <summary>
    /// Opaque directory context made by <see cref="IActiveDirectory.CreateDirectoryContext"/> and
    /// handed back to <see cref="IActiveDirectory.GetDomain"/>.
    /// </summary>
    public interface IDirectoryContext
    {
    }
}
