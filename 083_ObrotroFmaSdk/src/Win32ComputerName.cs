/*
 * Reads this computer's names from Windows. The NetBIOS name comes from the runtime, the Active
 * Directory domain from System.DirectoryServices, and the formatted and directory object names
 * from two native calls. Both native lookups use the same two-call pattern: the first call learns
 * the buffer size and the second fills the buffer. A failed second call becomes a Win32Exception
 * that carries the thread's last Win32 error. EvaluateMachineNetBiosDomain builds on
 * GetComputerObjectName by splitting its SAM-compatible form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace Obrotro.Fma.Sdk
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    /// <summary>
    /// <see cref="IComputerName"/> over GetComputerNameEx and GetComputerObjectName (Windows
    /// only). A name that cannot be read raises Win32Exception.
    /// </summary>
    internal class Win32ComputerName : IComputerName
    {
        public string LogicalComputerName => Environment.MachineName;

        public string ComputerDistinguishedName => this.GetComputerObjectName(ExtendedNameFormat.NameFullyQualifiedDn);

        public string ActiveDirectoryDomain
        {
            get
            {
                // GetComputerDomain throws when the machine is not joined to a domain. The using
                // block releases the Domain object once its Name string has been read.
                using (var domain = SdcActiveDirectory.Domain.GetComputerDomain())
                {
                    return domain.Name;
                }
            }
        }

        /// <summary>
        /// Splits the machine account's DOMAIN\NAME$ form: Key is the NetBIOS domain, Value the
        /// machine's NetBIOS name without the trailing $.
        /// </summary>
        public KeyValuePair<string, string> EvaluateMachineNetBiosDomain()
        {
            // Tracing "CORP\PC01$" through the steps below: the separator is at index 4, so Key is
            // "CORP" and Value is "PC01".
            string samName = this.GetComputerObjectName(ExtendedNameFormat.NameSamCompatible);
            int separator = samName.IndexOf('\\');
            // With no backslash the separator is -1, so the domain is empty and Substring(0) keeps
            // the whole name for the machine part.
            string domain = separator < 0 ? string.Empty : samName.Substring(0, separator);
            string machine = samName.Substring(separator + 1).TrimEnd('$');
            return new KeyValuePair<string, string>(domain, machine);
        }

        public string ComputerNameByFormat(ComputerNameFormat format)
        {
            // The first call fails and reports the size needed, terminator included.
            uint size = 0;
            NativeMethods.GetComputerNameEx(format, null, ref size);
            // The capacity is the size the first call reported, so the second call has room for
            // the name and its terminator.
            var buffer = new StringBuilder((int)size);
            if (!NativeMethods.GetComputerNameEx(format, buffer, ref size))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return buffer.ToString();
        }

        public string GetComputerObjectName(ExtendedNameFormat format)
        {
            uint size = 0;
            // This is the same size probe as in ComputerNameByFormat: the null buffer makes the
            // call fail and write the needed length into size.
            NativeMethods.GetComputerObjectName(format, null, ref size);
            var buffer = new StringBuilder((int)size);
            if (!NativeMethods.GetComputerObjectName(format, buffer, ref size))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return buffer.ToString();
        }

        private static class NativeMethods
        {
            [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "GetComputerNameExW")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool GetComputerNameEx(ComputerNameFormat nameType, StringBuilder buffer, ref uint size);

            /// <summary>
            /// GetComputerObjectName returns a one-byte BOOLEAN rather than a four-byte BOOL, which
            /// is why its return value is marshalled as U1 and not as Bool.
            /// </summary>
            [DllImport("secur32.dll", CharSet = CharSet.Unicode, SetLastError = true, EntryPoint = "GetComputerObjectNameW")]
            [return: MarshalAs(UnmanagedType.U1)]
            public static extern bool GetComputerObjectName(ExtendedNameFormat nameFormat, StringBuilder buffer, ref uint size);
        }
    }
}
