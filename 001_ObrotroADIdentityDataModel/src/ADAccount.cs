/*
 * Holds one machine account's host, domain and key data for data-contract serialization. The
 * password, private key and device key pair live in private containers that are not serialized as
 * fields. They reach the serializer only through the char-array properties. Those property
 * setters, and the Set methods, build new containers. Disposing the account disposes all three
 * containers, while the finalizer path leaves them alone.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using Obrotro.Xaxd.Utils.Strings;

namespace Obrotro.ADIdentity.DataModel
{
    [Serializable, DataContract]
    [KnownType(typeof(DomainInfo))]
    public class ADAccount : IDisposable, IExtensibleDataObject
    {
        /// <summary>
        /// These backing fields are excluded from serialization; the secret values travel only
        /// through the DataMember properties that read and replace the containers.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;
        [NonSerialized]
        private PasswordContainer passwordContainer;
        [NonSerialized]
        private PasswordContainer privateKeyContainer;
        [NonSerialized]
        private PasswordContainer deviceKeyPairContainer;

        public ADAccount(
            string longHostName,
            string shortHostName,
            string domain,
            Guid? vdaHostId,
            string trustServiceInstanceId,
            DomainInfo domainInfo)
        {
            this.LongHostName = longHostName;
            this.ShortHostName = shortHostName;
            this.Domain = domain;
            this.DomainInfo = domainInfo;
            this.VdaHostId = vdaHostId;
            this.TrustServiceInstanceId = trustServiceInstanceId;
        }

        /// <summary>
        /// Passing false skips container disposal, so the containers are released only through an
        /// explicit Dispose call.
        /// </summary>
        ~ADAccount()
        {
            this.Dispose(false);
        }

        [DataMember]
        public string LongHostName { get; set; }
        [DataMember]
        public string ShortHostName { get; set; }
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public Guid? VdaHostId { get; set; }
        [DataMember]
        public string TrustServiceInstanceId { get; set; }
        [DataMember]
        public bool WorkgroupMachine { get; set; }
        [DataMember]
        public string PublicKey { get; set; }
        [DataMember]
        public char[] Password
        {
            get
            {
                // Yields null when no container has been assigned yet.
                return this.passwordContainer?.Password;
            }
            set
            {
                // The previous container is disposed before it is replaced, so repeated
                // assignments do not leave earlier secrets undisposed.
                this.passwordContainer?.Dispose();
                this.passwordContainer = new PasswordContainer(value);
            }
        }
        [DataMember]
        public char[] PrivateKey
        {
            get
            {
                return this.privateKeyContainer?.Password;
            }
            set
            {
                this.privateKeyContainer?.Dispose();
                this.privateKeyContainer = new PasswordContainer(value);
            }
        }
        /// <summary>
        /// With the data contract serializer, members without an explicit Order come first, so
        /// DomainInfo is written after them.
        /// </summary>
        [DataMember(Order = 2)]
        public DomainInfo DomainInfo { get; set; }
        [DataMember]
        public char[] DeviceKeyPair
        {
            get
            {
                return this.deviceKeyPairContainer?.Password;
            }
            set
            {
                this.deviceKeyPairContainer?.Dispose();
                this.deviceKeyPairContainer = new PasswordContainer(value);
            }
        }

        /// <summary>
        /// Carries members unknown to this contract across a deserialize and serialize round trip.
        /// </summary>
        public ExtensionDataObject ExtensionData
        {
            get { return this.extensionData; }
            set { this.extensionData = value; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void SetPassword(byte[] rawPassword)
        {
            // Unlike the Password setter, this takes raw bytes and stores their Base64 text as the
            // password characters.
            this.passwordContainer = ToBase64EncodedString(rawPassword);
        }

        public void SetPrivateKey(SecureString privateKey)
        {
            this.privateKeyContainer = PasswordContainer.FromSecureString(privateKey);
        }

        public void SetDeviceKeyPair(SecureString deviceKeyPair)
        {
            this.deviceKeyPairContainer = PasswordContainer.FromSecureString(deviceKeyPair);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.passwordContainer?.Dispose();
                this.privateKeyContainer?.Dispose();
                this.deviceKeyPairContainer?.Dispose();
            }
        }

        /// <summary>
        /// Converts the specified buffer into a Base64 encoded string and returns it in a password container. It is only
        /// valid for Password.
        /// </summary>
        /// <param name="buffer">The input buffer.</param>
        private static PasswordContainer ToBase64EncodedString(byte[] buffer)
        {
            // If password data is missing don't attempt to encode it.
            if (buffer == null)
            {
                // A null buffer still yields a container, wrapping null instead of encoded text.
                return new PasswordContainer((char[])null);
            }
            // This rounds the length up to a multiple of four to fit Base64 padding; for 5 bytes,
            // 5 * 4 / 3 truncates to 6, which rounds up to 8, the exact Base64 length.
            int numChars = (int)(buffer.Length * 4.0 / 3.0);
            if ((numChars % 4) != 0)
            {
                numChars += 4 - (numChars % 4);
            }
            char[] chars = new char[numChars];
            // The array is sized to the full padded output, so the conversion fills every
            // character.
            Convert.ToBase64CharArray(buffer, 0, buffer.Length, chars, 0);
            return new PasswordContainer(chars);
        }
    }
}
