using System.Reflection; // Required for Assembly class

using Obrotro.MachineCreation.Sdk.Resources;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utilities;

namespace Obrotro.MachineCreation.Sdk
{
    /// <summary>
    /// Machine Creation service constants
    /// </summary>
    public sealed class Constants : IConstants
    {
        /// <summary>
        /// The instance is created lazily and once per process. Before construction, this
        /// assembly's directory is added to the resolver search path, so the dependent assemblies
        /// used by the constructor can load.
        /// </summary>
        private static readonly System.Lazy<Constants> _instance = new System.Lazy<Constants>(() =>
        {
            AssemblyResolver.AddSearchPath(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            return new Constants();
        });

        /// <summary>
        /// Service type 
        /// </summary>
        public string ServiceType { get; private set; }

        /// <summary>
        /// Service endpoint address suffix
        /// </summary>
        public string EndpointAddress { get; private set; }

        /// <summary>
        /// Logging instance for tracing into non-PowerShell contexts
        /// </summary>
        public IFmaLog Log { get; private set; }

        /// <summary>
        /// Machine Creation service status codes
        /// </summary>
        public StatusCodes StatusCodes { get; private set; }

        /// <summary>
        /// Service display name.
        /// </summary>
        public string ServiceName
        {
            get
            {
                return "MachineCreation";
            }
        }

        private Constants()
        {
            ServiceType = "Prov";
            EndpointAddress = "Obrotro/MachineCreationContract/v2";
            // Log source for tracing outside PowerShell. The name and identifier passed here label
            // this module's trace output.
            Log = new LogSourceModule("MachineCreationSnapIn", "B8762157-18A0-1AD4-8B53-2D5D62508395").WithTraceContext();
            // Status codes are looked up under the "MachineCreationStatus" name and take their
            // messages from this assembly's resources.
            StatusCodes = new StatusCodes("MachineCreationStatus",
                                           Resources.Resources.ResourceManager,
                                           Resources.Resources.Culture);
        }

        public static Constants Instance
        {
            get
            {
                return _instance.Value;
            }
        }
    }
}
