using System;
using System.Globalization;

namespace Obrotro.Fma.Sdk.InterServiceManager
{
    /// <summary>
    /// Immutable description of a service family: a service type name, its interface type and the
    /// inclusive version range accepted for that family. The constructor does not check that
    /// MinVersion is at most MaxVersion, and it does not check arguments for null.
    /// </summary>
    public sealed class ServiceFamily
    {
        /// <param name="serviceTypeName">The Service Type Name, ie: Config</param>
        /// <param name="interfaceType">The Interface Type name in the service family, ie: Obrotro.Fma.Service.Common.Contract.IConfigurationBridgeServicesV2</param>
        /// <param name="minVersion">The minimum version that FMA supports. Note that we do not check every published version for this value is within family packages</param>
        /// <param name="maxVersion">The maximum version that FMA supports. Note that we do not check every published version for this value is within family packages</param>
        public ServiceFamily(string serviceTypeName, string interfaceType, int minVersion, int maxVersion)
        {
            ServiceTypeName = serviceTypeName;
            InterfaceType = interfaceType;
            MinVersion = minVersion;
            MaxVersion = maxVersion;
        }

        public int MinVersion { get; }

        public int MaxVersion { get; }

        public string ServiceTypeName { get; }

        public string InterfaceType { get; }

        /// <summary>
        /// Uses invariant culture so trace text is the same on every machine. Null names print as
        /// empty text between the quotes.
        /// </summary>
        public string Trace()
        {
            return string.Format(CultureInfo.InvariantCulture, 
                "serviceTypeName:'{0}' interfaceType:'{1}' minVersion:{2} maxVersion:{3}", 
                this.ServiceTypeName,
                this.InterfaceType, 
                this.MinVersion, 
                this.MaxVersion);
        }
    }
}
