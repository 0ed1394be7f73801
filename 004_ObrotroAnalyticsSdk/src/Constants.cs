/*
 * Holds the Analytics service's fixed settings in a lazily built singleton. The cmdlet base
 * classes and commands all share it through Instance.
 */
using System;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.Utilities;

namespace Obrotro.Analytics.Sdk
{
    public sealed class Constants : IConstants
    {
        /// <summary>
        /// Lazy in its default mode runs this factory only once, even when the first accesses
        /// happen at the same time, so the search path is added once.
        /// </summary>
        private static readonly Lazy<Constants> _instance = new Lazy<Constants>(() =>
        {
            AssemblyResolver.AddSearchPath(
                System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location));
            return new Constants();
        });

        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private Constants()
        {
            ServiceType = "Analytics";
            EndpointAddress = "Obrotro/Analytics/v1";
            // The log source gets WithTraceContext applied before it is stored.
            Log = new LogSourceModule("AnalyticsSnapIn", "744376F0-F1C4-C573-EE34-24F7C0222DBE").WithTraceContext();
            StatusCodes = new StatusCodes("AnalyticsStatus", Resources.Resources.ResourceManager,
                Resources.Resources.Culture);
            ServiceName = "Analytics";
        }

        public string ServiceType { get; private set; }

        public string EndpointAddress { get; private set; }

        public IFmaLog Log { get; private set; }

        public StatusCodes StatusCodes { get; private set; }

        public string ServiceName { get; }

        public static Constants Instance => _instance.Value;
    }
}
