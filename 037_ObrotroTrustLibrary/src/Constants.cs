using System.Security.Cryptography;

namespace Obrotro.Trust.Library
{
    /// <summary>
    /// Trust Library Constant Strings
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Used as the CustomerId of every new CustomerData, so a builder with no explicit
        /// customers carries this one.
        /// </summary>
        public const string DefaultCustomer = "ObrotroOnPremises";

        public const string DefaultBasePath = "Obrotro/Trust";

        /// <summary>
        /// The name of the HTTP header that contains a Obrotro Token
        /// </summary>
        public const string ObrotroAuthorization = "CWSAuth";

        /// <summary>
        /// The name of the HTTP header that contains a Windows Token
        /// </summary>
        public const string WindowsAuthentication = "Negotiate";

        public const string TrustServiceName = "Trust";
        public const string TrustInstanceId = "Trust";
        public const string TrustInstanceName = "Trust";

        public const string CloudTrustServiceName = "CloudTrust";

        #region KeyPair
        /// <summary>
        /// Key sizes are in bits; callers are expected to reject keys shorter than
        /// MinimumKeyLength.
        /// </summary>
        public const int DefaultKeyLength = 4096;
        public const int MinimumKeyLength = 2048;
        #endregion

        #region Trust Key Pair
        /// <summary>
        /// All Valid Key Names for CloudServiceTrust Implementations
        /// It's important to note that the service key names are case sensitive
        /// </summary>
        public static readonly string[] ValidServiceKeyNames = { "vdaservice" };

        public const string BrokerProxyServiceName = "ConnectorProxy";
        public const string VdaProxyServiceName = "DdcProxy";
        #endregion
    }
}
