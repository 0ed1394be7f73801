/*
 * Holds the Storefront service identity passed to each cmdlet base: service type, endpoint path,
 * log source, status-code resources and service name. It is created once and shared through
 * Instance.
 */
using System;
using System.IO;
using System.Reflection;
using Obrotro.Xaxd.Utilities;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Storefront.Sdk
{
    public sealed class Constants : IConstants
    {
        /// <summary>
        /// Lazy defers construction until Instance is first read, so the search path is added once,
        /// just before the single instance is built.
        /// </summary>
        private static readonly Lazy<Constants> _instance
             = new Lazy<Constants>(() =>
                 {
                     // Registers the directory holding this assembly with AssemblyResolver.
                     AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                     return new Constants();
                 });

        private Constants()
        {
            ServiceType = "Sf";
            EndpointAddress = "Obrotro/StorefrontContract/v1";
            Log = new LogSourceModule("StorefrontSnapIn", "3E73E007-5FBA-08C8-6727-5AB470A4820A").WithTraceContext();
            StatusCodes = new StatusCodes("StorefrontStatus", Resources.Resources.ResourceManager, Resources.Resources.Culture);
            ServiceName = "Storefront";
        }

        public string ServiceType { get; private set; }

        public string EndpointAddress { get; private set; }

        public IFmaLog Log { get; private set; }

        public StatusCodes StatusCodes { get; private set; }

        public string ServiceName { get; }

        /// <summary>
        /// Every read returns the same object.
        /// </summary>
        public static Constants Instance
        {
            get { return _instance.Value; }
        }
    }
}
