/*
 * Supplies one shared set of service settings through IConstants: service type, endpoint path, log
 * source, status codes and service name. Nothing is built until Instance is first read. At that
 * point the factory registers the executing assembly's folder with AssemblyResolver and then runs
 * the private constructor.
 */
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.AppLibrary.Sdk.Resources;
using System.IO;
using System.Reflection;
using Obrotro.Xaxd.Utilities;

namespace Obrotro.AppLibrary.Sdk
{
    public sealed class Constants : IConstants
    {
        public const string Prefix = "AppLib";

        public const string PrefixDesktopGroup = "DesktopGroup";

        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            // This runs before the constructor, so the search path is already registered when the
            // constructor touches the log and resource types.
            AssemblyResolver.AddSearchPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        private Constants()
        {
            // ServiceType reuses Prefix, so both read "AppLib".
            ServiceType = Prefix;
            EndpointAddress = "Obrotro/AppLibrary/PowerShellSdk/v1";
            Log = ((IFmaLog)new LogSourceModule("AppLibrarySnapIn", "6968476A-B783-2192-970C-A5028D1687FA")).WithTraceContext();
            StatusCodes = new StatusCodes("AppLibraryStatus", global::Obrotro.AppLibrary.Sdk.Resources.Resources.ResourceManager, global::Obrotro.AppLibrary.Sdk.Resources.Resources.Culture);
            ServiceName = "AppLibrary";
        }

        public string ServiceType { get; private set; }

        public string EndpointAddress { get; private set; }

        public IFmaLog Log { get; private set; }

        public StatusCodes StatusCodes { get; private set; }

        public string ServiceName { get; }

        public static Constants Instance
        {
            // Lazy's default mode runs the factory once even under concurrent reads, and it caches
            // and rethrows any exception the factory throws.
            get { return _instance.Value; }
        }
    }
}
