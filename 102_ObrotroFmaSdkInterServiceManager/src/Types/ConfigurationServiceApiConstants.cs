using System;

namespace Obrotro.Fma.Sdk.InterServiceManager.Types
{
    /// <summary>
    /// Configuration Service Api Constants
    /// </summary>
    public static class ConfigurationServiceApiConstants
    {
        /// <summary>
        /// The major version
        /// </summary>
        public const int MajorVersion = 2;

        /// <summary>
        /// Service Type
        /// </summary>
        public const String ServiceTypeName = "Config";

        /// <summary>
        /// The SDK Service Type
        /// </summary>
        public const String SdkServiceType = "SDK";

        /// <summary>
        /// The inter service Service Type
        /// </summary>
        public const String InterServiceType = "InterService";

        /// <summary>
        /// The peer Service Type
        /// </summary>
        public const String PeerServiceType = "Peer";

        /// <summary>
        /// The environment test Service Type
        /// </summary>
        public const String EnvironmentTestServiceType = "EnvironmentTest";

        /// <summary>
        /// The command queue Service Type
        /// </summary>
        public const String CommandQueueServiceType = "Command";

        /// <summary>
        /// The open data Service Type
        /// </summary>
        public const String OpenDataServiceType = "OData";

        /// <summary>
        /// The feature checks service type
        /// </summary>
        public const String FeatureChecksServiceType = "FeatureChecks";

        /// <summary>
        /// The service control service type
        /// </summary>
        public const String ServiceControlServiceType = "ServiceControl";
        
        /// <summary>
        /// The open data sdk service type
        /// </summary>
        public const String OpenDataSdkServiceType = "ODataSDK";

        /// <summary>
        /// The FMA administration query service type
        /// </summary>
        public const String FMAAdministrationQueryServiceType = "FMAAdministrationQuery";

        /// <summary>
        /// The Rest API service type
        /// </summary>
        public const String RestApiType = "RestApi";

        /// <summary>
        /// The Resource Leasing service type
        /// </summary>
        public const String ResourceLeasingType = "ResourceLeasing";

        /// <summary>
        /// Unlike the other constants here, the two WebSockets values are dotted names. They must
        /// match the registered service type text exactly.
        /// </summary>
        public const string WebSocketsBrokering = "WebSockets.Brokering";
        
        public const string WebSocketsBrokerMesh = "WebSockets.BrokerMesh";
    }
}
