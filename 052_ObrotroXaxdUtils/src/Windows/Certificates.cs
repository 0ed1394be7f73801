using System.Security.Cryptography.X509Certificates;

namespace Obrotro.Xaxd.Utils.Windows
{
    public static class Certificates
    {
        /// <summary>Returns the certificate with this thumbprint in the location's personal store, or null.</summary>
        public static X509Certificate2 LocateCertificate(string thumbprint, StoreLocation storeLocation)
        {
            using var store = new X509Store(StoreName.My, storeLocation);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            var found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
            return found.Count > 0 ? found[0] : null;
        }
    }
}
