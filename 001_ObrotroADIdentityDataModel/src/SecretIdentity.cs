/*
 * Extends Identity with three secrets held as SecureString: a password, a private key and a device
 * key pair.
 */
using System.Security;

namespace Obrotro.ADIdentity.DataModel
{
    public class SecretIdentity : Identity
    {
        public SecureString AccountPassword { get; set; }

        public SecureString PrivateKey { get; set; }

        public SecureString DeviceKeyPair { get; set; }
    }
}
