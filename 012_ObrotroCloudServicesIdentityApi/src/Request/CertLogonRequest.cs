namespace Obrotro.CloudServices.Identity.Api.Request
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Request Body to authenticate with Cert
    /// </summary>
    public class CertLogonRequest
    {
        /// <summary>
        /// Certificate to authenticate.
        /// </summary>
        [Required]
        public string Certificate { get; set; }

        /// <summary>
        /// AccountHint is used when multiple accounts match (they have the same UserPrincipalName or same CAS ExternalId)
        /// This is used as an additional filtering criterion; it could be either accountName part of UPN or an ObjectIdentifier.
        /// Optional in request.
        /// </summary>
        public string AccountHint { get; set; }

        /// <summary>
        /// Flag to indicate if the calling client wants to get back the OIDs for the user account.
        /// 
        /// This flag is generally set to true, if the account enumerated is the same as one retrieved
        /// during a certificate login.  If the account is the same, overriding the flag will avoid an additional call to get the OIDs;
        /// And pass them directly to the Master Brain's load for home desktop.
        /// </summary>
        public bool IncludeOids { get; set; }

        /// <summary>
        /// Flag if nested memberships needs to be included or not.
        /// </summary>
        public bool IncludeNestedGroups { get; set; }

        /// <summary>
        /// IncludeNestedGroups keeps the bool default false, which also matches
        /// QueryOptionDefaults.IncludeNestedGroups.
        /// </summary>
        public static CertLogonRequest Sample
        {
            get
            {
                // Certificate is the only required member; the hint and flags are optional
                // filters.
                return new CertLogonRequest { Certificate = "Base64EncodedCertificate", IncludeOids = true, AccountHint = "someAccount"};
            }
        }
    }
}
