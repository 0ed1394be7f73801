using System;
using System.Globalization;
using System.Security;
using Obrotro.Fma.Sdk.Utilities.Sids;

namespace Obrotro.ADIdentity.DataModel
{
    /// <summary>
    /// Pairs a host id with the keys used to seal its virtual SID.
    /// </summary>
    public class TrustServiceEntry
    {
        /// <summary>
        /// Creates new instance of TrustServiceEntry
        /// </summary>
        /// <param name="vdaHostId">The vdaHostId is being used to create a virtual SID for the VDA</param>
        /// <param name="trustInstanceId">The instance Id should be composed by the vdaHostId GUID and the computer account's SID</param>
        /// <param name="privateKey">The private key that used to seal the virtual SID</param>
        /// <param name="publicKey">The public key that used to seal the virtual SID</param>
        public TrustServiceEntry(Guid vdaHostId, string trustInstanceId, SecureString privateKey, string publicKey)
        {
            // The private key is copied, so the caller can dispose its own instance.
            PrivateKey = privateKey?.Copy();
            PublicKey = publicKey;
            VdaHostId = vdaHostId;
            TrustServiceInstanceId = trustInstanceId;
        }

        public Guid VdaHostId { get; private set; }

        public string TrustServiceInstanceId { get; private set; }

        public SecureString PrivateKey { get; private set; }

        public string PublicKey { get; private set; }

        /// <summary>
        /// Derived from the host id each time; it is not stored.
        /// </summary>
        public string VirtualSid => ComputerAccountVirtualSid.ToSid(VdaHostId);

        /// <summary>
        /// Gives "{guid}-{sid}", or only the guid when no machine SID is available;
        /// FromTrustInstanceId parses both forms.
        /// </summary>
        public static string CreateInstanceId(Guid vdaHostId, string activeDirectoryMachineSid)
        {
            if (!string.IsNullOrWhiteSpace(activeDirectoryMachineSid))
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", vdaHostId, activeDirectoryMachineSid);
            }
            return vdaHostId.ToString();
        }

        public static TrustServiceEntry FromTrustInstanceId(string trustInstanceId, SecureString privateKey = null, string publicKey = null)
        {
            if (string.IsNullOrEmpty(trustInstanceId))
            {
                throw new ArgumentNullException("trustInstanceId");
            }
            var guidString = trustInstanceId;
            // Finds the first 'S' to locate the SID. The "D" format guid has only hex digits and
            // dashes, so the first 'S' starts the SID part.
            var sidIndex = trustInstanceId.IndexOf('S');
            if (sidIndex > 0)
            {
                // Drops the separator before the SID. Example: "{36-char guid}-S-1-5-21-..." gives
                // the 36-character guid.
                guidString = trustInstanceId.Substring(0, sidIndex - 1); // the instance Id was made of the instanceId 36 char string + separator 1 char + sid (the sid contains only ASCII char)
            }

            Guid guid;
            if (Guid.TryParse(guidString, out guid))
            {
                return new TrustServiceEntry(guid, trustInstanceId, privateKey, publicKey);
            }
            // Thrown both for text that is not a guid and for a missing separator before the SID.
            throw new ArgumentException("TrustInstanceId is not in the correct format", "trustInstanceId");
        }
    }
}
