/*
 * Keeps this component's fixed settings (service type, endpoint address, log source, status codes
 * and service name) in one lazily created instance, reached through Instance. The first read of
 * Instance adds the executing assembly's folder to the resolver's search path and only then runs
 * the constructor.
 */
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Host.Sdk.Resources;
using Obrotro.Xaxd.Utilities;
using System;
using System.IO;
using System.Reflection;

namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// application-wide constants specific to this component
    /// </summary>
    public sealed class Constants : IConstants
    {
        /// <summary>
        /// The constructor is private by default, so the Lazy factory below is the only place an
        /// instance is made.
        /// </summary>
        Constants()
        {
            ServiceType = "Hyp";
            EndpointAddress = "Obrotro/HostContract/v2";
            Log = ((IFmaLog)new LogSourceModule("HostSnapIn", "296DD7AB-D172-DE95-DE55-5D39C6DBDC92")).WithTraceContext();
            StatusCodes = new StatusCodes("HostStatus", Resources.Resources.ResourceManager, Resources.Resources.Culture);
            ServiceName = "Host";
        }

        public String ServiceType { get; private set; }
        public String EndpointAddress { get; private set; }
        public IFmaLog Log { get; private set; }
        public StatusCodes StatusCodes { get; private set; }
        public string ServiceName { get; }

        #region Singleton pattern
        /// <summary>
        /// Lazy's default mode runs this factory once, even when threads race, so the search path
        /// is added a single time and always before the constructor runs.
        /// </summary>
        static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });
        
        public static Constants Instance
        {
            get
            {
                return _instance.Value;
            }
        }
        #endregion
    }

}
