using System;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Logging.Internals;
using Obrotro.Fma.Sdk.Utilities.Logging.LogSinks;
using Obrotro.Xaxd.Cdf.Net;

namespace Obrotro.Fma.Sdk.Utilities
{
    /// <summary>
    /// The logger at the bottom of every IFmaLog chain: one per component, named by its module name
    /// and CDF guid. Entries go to its CDF recorder and, for the AOT destination, to its always-on
    /// recorder (module "[name].AOT").
    /// </summary>
    public class LogSourceModule : IFmaLog
    {
        private readonly LogSink m_sink;

        public LogSourceModule(string name, string guid)
        {
            ModuleName = name;
            CdfRecorder = new CdfRecorder(name, guid);
            AOT_CdfRecorder = new CdfRecorder(name + ".AOT", null);
            m_sink = new MultipleLogSinks(new LogSink[] { new CdfLogSink() });
        }

        public string ModuleName { get; }

        public CdfRecorder CdfRecorder { get; }

        public CdfRecorder AOT_CdfRecorder { get; }

        public IFmaLog LoggerWithoutExtensions => this;

        public void Trace(FmaLog.LogSettings logSettings, IFmaLogInfo logInfo) => m_sink.Trace(this, logSettings, logInfo);

        public bool IsTracing(FmaLog.LogSettings logSettings) => m_sink.Enabled(this, logSettings);

        public bool IsLogging(Type type) => type.IsInstanceOfType(this);
    }

    /// <summary>
    /// The shared base logger. It writes nothing until Init names the module; loggers taken from
    /// BaseFmaLog before then follow it.
    /// </summary>
    public static class Log
    {
        private static IFmaLog s_module = FmaNullLog.Instance;

        public static IFmaLog BaseFmaLog { get; } = new ForwardingLog(() => s_module);

        /// <summary>
        /// Starts the base logger as the module named moduleName, with the guid of the
        /// [TracingModule] class given.
        /// </summary>
        public static void Init(Type traceModuleType, string moduleName)
        {
            s_module = new LogSourceModule(moduleName, TracingModuleAttribute.Of(traceModuleType).ModuleGuid);
        }
    }

    /// <summary>
    /// A logger over a source module.
    /// </summary>
    public class LogInstance : IFmaLog
    {
        private readonly LogSourceModule m_module;

        public LogInstance(LogSourceModule module)
        {
            m_module = module;
        }

        public IFmaLog LoggerWithoutExtensions => m_module;

        public void Trace(FmaLog.LogSettings logSettings, IFmaLogInfo logInfo) => m_module.Trace(logSettings, logInfo);

        public bool IsTracing(FmaLog.LogSettings logSettings) => m_module.IsTracing(logSettings);

        public bool IsLogging(Type type) => type.IsInstanceOfType(this) || m_module.IsLogging(type);
    }
}
