namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The set of user attributes to be used in a claim validation request. Values should be aligned with the CWS model
    /// </summary>
    public enum ClaimType
    {
        /// <summary>
        /// User's SID (i.e. Microsoft's objectSid in ActiveDirectory).
        /// </summary>
        Sid,

        /// <summary>
        /// User's UPN.
        /// </summary>
        Upn,

        /// <summary>
        /// User's e-mail address.
        /// </summary>
        Email,

        /// <summary>
        /// User's object ID (i.e. Microsoft's objectGUID in ActiveDirectory).
        /// </summary>
        Oid,
    }
}
