namespace Obrotro.ADIdentity.Sdk
{
    /// <summary>
    /// Source of random bytes for <see cref="PasswordGenerator"/>, so a test can give it known bytes.
    /// </summary>
    public interface IRandomNumberGenerator
    {
        void GetBytes(byte[] target);
    }
}
