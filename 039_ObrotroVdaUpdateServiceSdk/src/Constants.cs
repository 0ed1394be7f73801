/*
 * Holds one shared set of service identity values that the cmdlet bases pass to their generic base
 * classes: service type, endpoint path, log source, status codes and service name. The instance is
 * created lazily on first use. Before it is constructed, the assembly's folder is added to the
 * resolver's search path.
 */
using System;
using System.IO;
using System.Reflection;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.VdaUpdateService.Sdk.Resources;

namespace Obrotro.VdaUpdateService.Sdk
{
    public sealed class Constants : IConstants
    {
        public const string WcfClientVersionHeader = "WcfClientVersion";
        public const string PowerShellSdkVersion = "1";

        private Constants()
        {
            ServiceType = "Vus";
            EndpointAddress = "Obrotro/VdaUpdateServiceContract/v1";

            Log = new LogSourceModule("VdaUpdateServiceSnapIn", "E270546C-F3C7-4D33-8C0A-34BEDDB67043").WithTraceContext();

            StatusCodes = new StatusCodes("VdaUpdateServiceStatus", Resources.Resources.ResourceManager, Resources.Resources.Culture);
            ServiceName = "VdaUpdateService"; 
      }
        public string ServiceType { get; private set;   }
        public string EndpointAddress { get; private set; }
        public IFmaLog Log { get; private set; }
        public StatusCodes StatusCodes { get; private set; }
        public string ServiceName { get; }

        /// <summary>
        /// In its default thread-safe mode, Lazy runs the factory only once, even when several
        /// threads read Instance at the same time, so the search path is added a single time.
        /// </summary>
        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(
            () =>
            {
                Xaxd.Utilities.AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                return new Constants();
            }
        );

        public static Constants Instance
        {
            get { return _instance.Value; }
        }
    }
}
