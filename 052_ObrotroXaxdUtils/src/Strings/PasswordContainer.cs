using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Obrotro.Xaxd.Utils.Strings
{
    /// <summary>
    /// Holds a password as a char array that is wiped when the container is disposed.
    /// </summary>
    public sealed class PasswordContainer : IDisposable
    {
        public PasswordContainer(char[] password)
        {
            Password = password;
        }

        public char[] Password { get; private set; }

        /// <summary>
        /// Copies the SecureString's characters into a new container; null gives a container whose
        /// Password is null.
        /// </summary>
        public static PasswordContainer FromSecureString(SecureString secureString)
        {
            if (secureString == null)
            {
                return new PasswordContainer(null);
            }

            var chars = new char[secureString.Length];
            var ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                Marshal.Copy(ptr, chars, 0, chars.Length);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.ZeroFreeGlobalAllocUnicode(ptr);
                }
            }
            return new PasswordContainer(chars);
        }

        public void Dispose()
        {
            if (Password != null)
            {
                Array.Clear(Password, 0, Password.Length);
                Password = null;
            }
        }
    }
}
