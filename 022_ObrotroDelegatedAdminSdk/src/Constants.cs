using System;
using System.Reflection;
using System.IO;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utilities;

namespace Obrotro.DelegatedAdmin.Sdk
{
    /// <summary>Common constants for the DelegatedAdmin cmdlets.  These are primarily the service type, the endpoint address, our logging source module and the status code logic.</summary>
    public sealed class Constants : IConstants
    {
        /// <summary>
        /// Lazy gives thread-safe, one-time creation, so the resolver search path is added only
        /// once per process.
        /// </summary>
        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            // The assembly's own folder must be registered before any constructor work that may
            // load dependent assemblies from there. That is why this runs before new Constants().
            AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        /// <summary> The header name to use for sending web client version to service operations </summary>
        public const string WcfClientVersionHeader = "WcfClientVersion";

        /// <summary>The version of SDK being sent in requests to service operations</summary>
        public const string PowerShellSdkVersion = "2";

        private Constants()
        {
            ServiceType = "Admin";
            EndpointAddress = "Obrotro/DelegatedAdminContract/v1";
            // The GUID names this log source. Changing it would split logging for this snap-in
            // from its earlier entries.
            Log = new LogSourceModule("DelegatedAdminSnapIn", "77D48DD1-5C24-FA72-D4A8-417456B961A6").WithTraceContext();
            // The status codes read their text from this assembly's resources, using the culture
            // set there.
            StatusCodes = new StatusCodes("DelegatedAdminStatus", Resources.Resources.ResourceManager, Resources.Resources.Culture);
            ServiceName = "DelegatedAdmin";
        }

        /// <summary>Gets the type of service (used in for example the "Wizard" returned by service availability checks).</summary>
        public string ServiceType { get; private set; }

        /// <summary>Gets the endpoint address.</summary>
        public string EndpointAddress { get; private set; }

        /// <summary>Gets our logging source module.</summary>
        public IFmaLog Log { get; private set; }

        /// <summary>Gets our status codes container.</summary>
        public StatusCodes StatusCodes { get; private set; }

        /// <summary>Gets the service name.</summary>
        public string ServiceName { get; }

        /// <summary>Gets the singleton.</summary>
        public static Constants Instance { get { return _instance.Value; } }
    }
}
