/*
 * Holds one identity record, with SID, account GUID, domain, state, secrets and trust-service
 * fields, and renders it as an XML fragment. Password and PrivateKey stay as SecureString in
 * memory. They become text only inside ToString, through the Encrypt delegate given at
 * construction, and are then XML-escaped.
 */
using System;
using System.Globalization;
using System.Security;
using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.ADIdentity.DataModel
{
    public class SidWrapper
    {
        /// <summary>
        /// Short form: AccountName, PrivateKey and VdaHostId are null, while PublicKey and
        /// TrustServiceInstanceId are empty strings.
        /// </summary>
        public SidWrapper(string sid, Guid? identityGuid, string domain, SecureString password, Func<SecureString, string> encrypt, ADIdentityState state)
            : this(sid, identityGuid, domain, password, encrypt, state,  null, null, string.Empty, null, string.Empty)
        {
        }

        /// <summary>
        /// Stores the arguments as given; no value is checked or copied.
        /// </summary>
        public SidWrapper(string sid, Guid? identityGuid, string domain, SecureString password, Func<SecureString, string> encrypt, ADIdentityState state, string accountName, SecureString privateKey, string publicKey, Guid? vdaHostId, string trustServiceInstanceId)
        {
            Sid = sid;
            AccountGuid = identityGuid;
            Domain = domain;
            Password = password;
            Encrypt = encrypt;
            State = state;
            AccountName = accountName;
            PrivateKey = privateKey;
            PublicKey = publicKey;
            VdaHostId = vdaHostId;
            TrustServiceInstanceId = trustServiceInstanceId;
        }

        public string AccountName { get; set; }
        public string Sid { get; set; }
        public Guid? AccountGuid { get; set; }
        public string Domain { get; set; }
        public SecureString Password { get; set; }
        public SecureString PrivateKey { get; set; }
        public string PublicKey { get; set; }
        public Guid? VdaHostId { get; set; }
        public string TrustServiceInstanceId { get; set; }
        public ADIdentityState State { get; set; }

        /// <summary>
        /// Set only by the constructors. ToString calls it for Password and PrivateKey, so it must
        /// be non-null whenever either secret is set.
        /// </summary>
        private Func<SecureString, string> Encrypt { get; set; }

        public override string ToString()
        {
            // Sid, AccountGuid, VdaHostId and TrustServiceInstanceId are written without
            // XmlEscape, and a null Sid or AccountGuid formats as empty text. State is written as
            // its integer, for example InUse as 2. Null secrets, PublicKey and
            // TrustServiceInstanceId become empty elements; no element is omitted.
            return string.Format(CultureInfo.InvariantCulture, "<identity><AccountName>{0}</AccountName><SID>{1}</SID><Guid>{2}</Guid><Domain>{3}</Domain><Password>{4}</Password><State>{5}</State><PrivateKey>{6}</PrivateKey><PublicKey>{7}</PublicKey><VdaHostId>{8}</VdaHostId><TrustServiceInstanceId>{9}</TrustServiceInstanceId></identity>",
                Util.XmlEscape(AccountName),
                Sid,
                AccountGuid,
                Util.XmlEscape(Domain),
                Password != null ? Util.XmlEscape(Encrypt(Password)) : string.Empty,
                (int)State,
                PrivateKey != null ? Util.XmlEscape(Encrypt(PrivateKey)) : string.Empty,
                PublicKey != null ? Util.XmlEscape(PublicKey) : string.Empty,
                VdaHostId.HasValue ? VdaHostId.ToString() : string.Empty,
                TrustServiceInstanceId ?? string.Empty);
        }
    }
}
