namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// A security identifier behind an interface; translate it to an account name through
    /// <see cref="IIdentityReference.Translate"/>.
    /// </summary>
    public interface ISecurityIdentifier : IIdentityReference
    {
    }
}
