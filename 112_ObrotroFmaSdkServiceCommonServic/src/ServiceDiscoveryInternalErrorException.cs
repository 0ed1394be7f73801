/*
 * Signals internal service discovery errors. The message is msg formatted with args using the
 * invariant culture, so ("Missing {0}", "x") gives "Missing x".
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.ServiceDiscovery
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    [Serializable]
    [ExcludeFromCodeCoverage]
    public class ServiceDiscoveryInternalErrorException : Exception
    {
        public ServiceDiscoveryInternalErrorException(string msg, params object[] args) : base(
            string.Format(CultureInfo.InvariantCulture, msg, args))
        {
        }
    }
}
