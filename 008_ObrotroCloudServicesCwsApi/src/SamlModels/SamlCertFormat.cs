namespace Obrotro.CloudServices.Cws.Api.SamlModels
{
    /// <summary>
    /// Supported format of the certificate used for SAML IdP.
    /// </summary>
    public enum SamlCertFormat
    {
        /// <summary>
        /// PEM format.
        /// </summary>
        Pem = 0,

        /// <summary>
        /// Unix text format.
        /// </summary>
        Crt = 1,

        /// <summary>
        /// DER format.
        /// </summary>
        Cer = 2
    }
}
