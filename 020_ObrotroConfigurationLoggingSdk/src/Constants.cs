/*
 * Holds the service type, endpoint path, log source, status-code table and service name for the
 * configuration logging snap-in. They live in one lazily built singleton that is exposed through
 * the IConstants contract.
 */
using System;
using System.IO;
using System.Reflection;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.ConfigurationLogging.Sdk.Resources;
using Obrotro.Xaxd.Utilities;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public sealed class Constants : IConstants
    {
        /// <summary>
        /// The first read of Instance runs this factory once; Lazy's default mode makes that
        /// thread-safe. It registers this assembly's folder with AssemblyResolver before
        /// constructing, so later type loads can search that folder.
        /// </summary>
        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        /// <summary>
        /// Private so the only instance is the one built by the lazy factory.
        /// </summary>
        private Constants()
        {
            this.ServiceType = "Log";
            this.EndpointAddress = "Obrotro/ConfigurationLoggingService/v1";
            this.Log = new LogSourceModule("ConfigurationLoggingSnapIn", "90090959-A014-6223-31C5-45FEED027E8F").WithTraceContext();
            // Status text is looked up through the generated Resources manager and its current
            // Culture.
            this.StatusCodes = new StatusCodes("ConfigurationLoggingStatus", Resources.Resources.ResourceManager, Resources.Resources.Culture);
            this.ServiceName = "ConfigurationLogging";
        }

        public string ServiceType { get; }

        public string EndpointAddress { get; }

        public IFmaLog Log { get; }

        public StatusCodes StatusCodes { get; }

        public string ServiceName { get; }

        public static Constants Instance => _instance.Value;
    }
}
