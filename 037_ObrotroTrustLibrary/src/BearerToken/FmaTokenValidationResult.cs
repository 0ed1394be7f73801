namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// FmaTokenHandler assigns only Ok and InvalidFormat. Ok is also the enum's default value.
    /// </summary>
    public enum FmaTokenValidationResult
    {
        /// <summary>
        /// Token was validated.
        /// </summary>
        Ok,

        /// <summary>
        /// Token could not be read as a JWT token.
        /// </summary>
        InvalidFormat,

        /// <summary>
        /// Token was useable but the signature did not validate.
        /// </summary>
        InvalidSignature,

        /// <summary>
        /// Token was useable but was expired.
        /// </summary>
        Expired
    }
}
