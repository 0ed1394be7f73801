namespace Obrotro.Fma.Sdk
{
    /// <summary>
    /// An account name (DOMAIN\user, user@domain or user) behind an interface; translate it to a
    /// security identifier through <see cref="IIdentityReference.Translate"/>.
    /// </summary>
    public interface INTAccount : IIdentityReference
    {
    }
}
