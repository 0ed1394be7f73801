using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utilities;
using Obrotro.Configuration.Sdk.Resources;

namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    ///     Constants pertaining to the Configuration Sdk
    /// </summary>
    public sealed class Constants : IConstants
    {
        /// <summary>
        ///     Creates an instance of the Constants class
        /// </summary>
        private Constants()
        {
            // The service type and endpoint address are the values the shared base classes receive
            // through Constants.Instance; changing either changes which remote contract every
            // cmdlet in this snap-in reaches.
            ServiceType = "Config";
            EndpointAddress = "Obrotro/ConfigurationContract/v2";
            // The log source name and identifier go into every entry this snap-in writes, so
            // keeping them the same keeps existing log filters working.
            Log = new LogSourceModule("ConfigurationSnapIn", "D093F3DE-9F86-BBE9-AC62-9BCEE0702536").WithTraceContext();
            StatusCodes = new StatusCodes("ConfigurationStatus", Configuration.Sdk.Resources.Resources.ResourceManager, Configuration.Sdk.Resources.Resources.Culture);
            ServiceName = "Configuration";
        }

        /// <summary>
        ///     The service type of the configuration service.
        /// </summary>
        public string ServiceType { get; private set; }

        /// <summary>
        ///     The endpoint of the configuration service
        /// </summary>
        public string EndpointAddress { get; private set; }

        /// <summary>
        ///     The log object
        /// </summary>
        public IFmaLog Log { get; private set; }

        /// <summary>
        ///     The status codes container
        /// </summary>
        public StatusCodes StatusCodes { get; private set; }
        
        /// <summary>
        ///     Service Name.
        /// </summary>
        public string ServiceName
        {
            get;
        }

        /// <summary>
        ///     A singleton instance of the Constants class
        /// </summary>
        static Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            // The search path is added before the constructor runs, so the types it loads can be
            // resolved from the folder this assembly is installed in.
            AssemblyResolver.AddSearchPath(System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        /// <summary>
        /// Lazy&lt;T&gt; uses thread-safe initialization by default, so the search path is added
        /// once and every base class shares one instance.
        /// </summary>
        public static Constants Instance
        {
            get { return _instance.Value; }
        }
    }
}
