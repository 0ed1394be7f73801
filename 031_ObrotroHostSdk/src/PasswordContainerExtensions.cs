namespace Obrotro.Host.Sdk
{
    using System.Security;
    using Obrotro.Xaxd.Utils.Strings;

    /// <summary>
    /// The SecureString form of a PasswordContainer's password that the provider reads.
    /// </summary>
    internal static class PasswordContainerExtensions
    {
        extension(PasswordContainer container)
        {
            /// <summary>
            /// A read-only copy of the password, still usable after the container is disposed; null
            /// when the container holds none.
            /// </summary>
            public SecureString AsSecureString
            {
                get
                {
                    if (container.Password == null)
                    {
                        return null;
                    }

                    var secureString = new SecureString();
                    foreach (char c in container.Password)
                    {
                        secureString.AppendChar(c);
                    }

                    secureString.MakeReadOnly();
                    return secureString;
                }
            }
        }
    }
}
