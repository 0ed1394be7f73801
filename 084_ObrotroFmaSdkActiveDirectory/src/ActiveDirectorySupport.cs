using System;
using System.DirectoryServices.ActiveDirectory;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;

namespace Obrotro.Fma.Sdk.ActiveDirectory
{
    /// <summary>
    /// Well known containers of a domain, found through their well known GUID (WKGUID).
    /// </summary>
    public enum ObjectsWellKnownType
    {
        Users,
        Systems,
        Computers,
        DeletedObjects,
        DomainControllers,
        Infrastructure,
        LostAndFound
    }

    /// <summary>
    /// A domain to search: the shared cached <see cref="Domain"/> when there is one (not disposed here),
    /// else a domain object made from the name for this use only (disposed with this object).
    /// </summary>
    internal sealed class VirtualDomain : IDisposable
    {
        private readonly Domain _domain;
        private readonly bool _owned;

        public VirtualDomain(string domainName, Domain cachedDomain)
        {
            Name = domainName;
            _owned = cachedDomain == null;
            _domain = cachedDomain ?? Util.InstantiateDomain(domainName);
        }

        public string Name { get; }

        public DomainController FindDomainController() => _domain.FindDomainController();

        public void Dispose()
        {
            if (_owned)
            {
                Util.Dispose(_domain);
            }
        }
    }

    /// <summary>
    /// Small AD helpers.
    /// </summary>
    internal static class Util
    {
        public static void Dispose(IDisposable disposable)
        {
            try
            {
                disposable?.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>The named domain, or this computer's domain when no name is given.</summary>
        public static Domain InstantiateDomain(string domainName) =>
            string.IsNullOrEmpty(domainName)
                ? Domain.GetComputerDomain()
                : Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, domainName));

        public static Forest InstantiateForest(string forestName) =>
            Forest.GetForest(new DirectoryContext(DirectoryContextType.Forest, forestName));

        /// <summary>DNS name to distinguished name: "corp.example.com" gives "DC=corp,DC=example,DC=com".</summary>
        public static string ToDN(string dnsName) =>
            "DC=" + string.Join(",DC=", dnsName.TrimEnd('.').Split('.'));
    }

    /// <summary>
    /// Windows calls for this computer's DN and the account type of a SID.
    /// </summary>
    internal static class UnsafeNativeMethods
    {
        private const int NameFullyQualifiedDN = 1;
        private const int SidTypeUser = 1;
        private const int ErrorInsufficientBuffer = 122;

        [DllImport("secur32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetComputerObjectName(int nameFormat, StringBuilder name, ref uint size);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool LookupAccountSid(string systemName, byte[] sid, StringBuilder name, ref uint nameSize,
            StringBuilder domainName, ref uint domainSize, out int use);

        /// <summary>This computer's distinguished name, or null when it cannot be had.</summary>
        public static string ComputerDN
        {
            get
            {
                uint size = 0;
                GetComputerObjectName(NameFullyQualifiedDN, null, ref size);
                if (size == 0)
                {
                    return null;
                }
                var name = new StringBuilder((int)size);
                return GetComputerObjectName(NameFullyQualifiedDN, name, ref size) ? name.ToString() : null;
            }
        }

        public static bool IsUserAccount(SecurityIdentifier sid, out bool isUser)
        {
            isUser = false;
            var sidBytes = new byte[sid.BinaryLength];
            sid.GetBinaryForm(sidBytes, 0);
            uint nameSize = 0, domainSize = 0;
            if (!LookupAccountSid(null, sidBytes, null, ref nameSize, null, ref domainSize, out int use) &&
                Marshal.GetLastWin32Error() != ErrorInsufficientBuffer)
            {
                return false;
            }
            var name = new StringBuilder((int)nameSize);
            var domain = new StringBuilder((int)domainSize);
            if (!LookupAccountSid(null, sidBytes, name, ref nameSize, domain, ref domainSize, out use))
            {
                return false;
            }
            isUser = use == SidTypeUser;
            return true;
        }
    }
}
