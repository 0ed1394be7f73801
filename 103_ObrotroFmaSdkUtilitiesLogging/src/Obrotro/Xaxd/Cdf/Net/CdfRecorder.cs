using System;
using System.Reflection;
using FmaLog;
using Obrotro.Diagnostics.Tracing;
using TC = Obrotro.Diagnostics.Tracing.TraceContext;

namespace Obrotro.Xaxd.Cdf.Net
{
    /// <summary>
    /// Records a module's traces through the trace provider the settings choose for it
    /// (TraceProvider.[ModuleName].Type, else TraceProvider.Type). Traces carry CDF class flags
    /// (FmaLog.Category) and a CDF level (FmaLog.SeverityLevel). The CDF provider filters them by
    /// its session's flags and level; other providers by the module's category filter, where
    /// verbose or debug levels count as Verbose. Text after a NUL is the trace's metadata.
    /// </summary>
    public sealed class CdfRecorder
    {
        private const int ErrorFlags = (int)(Category.Error | Category.Failure);
        private const int InformationFlags = (int)Category.Info;
        private const int EntryExitFlags = (int)Category.Entry;
        private const int PerformanceFlags = (int)Category.Performance;
        private const int WarningFlags = (int)Category.Warning;
        private const int VerboseFlags = (int)(Category.Private | Category.Noise);
        private const int VerboseLevel = (int)SeverityLevel.Verbose;

        private readonly Obrotro.Diagnostics.Tracing.TraceModule m_module;

        public CdfRecorder(string moduleName, string moduleGuid)
        {
            m_module = new Obrotro.Diagnostics.Tracing.TraceModule(moduleName, moduleGuid);
        }

        public bool IsEnabled(int flags, int level)
        {
            if (m_module.TraceProvider is CdfProvider cdfProvider)
            {
                return cdfProvider.ShouldWrite(flags, level);
            }
            return (CategoriesOf(flags, level) & m_module.CategoryFilter) != 0;
        }

        public void RecordTrace(int flags, int level, ReadOnlySpan<char> message)
        {
            if (IsEnabled(flags, level))
            {
                RecordTrace(flags, level, message.ToString());
            }
        }

        public void RecordTrace(int flags, int level, string message)
        {
            if (m_module.TraceProvider is CdfProvider cdfProvider)
            {
                cdfProvider.WriteIf(flags, level, message);
                return;
            }

            var categories = CategoriesOf(flags, level) & m_module.CategoryFilter;
            if (categories == TraceCategoryIds.None)
            {
                return;
            }

            var separator = message.IndexOf('\0');
            var traceContext = separator < 0 ? new TC(default(TC.Empty)) : new TC(default(TC.Empty), message.Substring(separator + 1));
            if (separator >= 0)
            {
                message = message.Substring(0, separator);
            }

            // A trace with several flags is written once, in its most severe enabled category.
            var provider = m_module.TraceProvider;
            if ((categories & TraceCategoryIds.Error) != 0)
                provider.TraceError(traceContext, message);
            else if ((categories & TraceCategoryIds.Warning) != 0)
                provider.TraceWarning(traceContext, message);
            else if ((categories & TraceCategoryIds.Information) != 0)
                provider.TraceInformation(traceContext, message);
            else if ((categories & TraceCategoryIds.Performance) != 0)
                provider.TracePerformance(traceContext, message);
            else if ((categories & TraceCategoryIds.EntryExit) != 0)
                provider.TraceEntryExit(traceContext, message);
            else
                provider.TraceVerbose(traceContext, message);
        }

        private static TraceCategoryIds CategoriesOf(int flags, int level)
        {
            if (level >= VerboseLevel)
            {
                return flags != 0 ? TraceCategoryIds.Verbose : TraceCategoryIds.None;
            }
            var result = TraceCategoryIds.None;
            if ((flags & ErrorFlags) != 0) result |= TraceCategoryIds.Error;
            if ((flags & WarningFlags) != 0) result |= TraceCategoryIds.Warning;
            if ((flags & InformationFlags) != 0) result |= TraceCategoryIds.Information;
            if ((flags & PerformanceFlags) != 0) result |= TraceCategoryIds.Performance;
            if ((flags & EntryExitFlags) != 0) result |= TraceCategoryIds.EntryExit;
            if ((flags & VerboseFlags) != 0) result |= TraceCategoryIds.Verbose;
            return result;
        }
    }

    /// <summary>
    /// Names a trace module class: its module name and CDF guid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TracingModuleAttribute : Attribute
    {
        public TracingModuleAttribute(string moduleName, string moduleGuid)
        {
            ModuleName = moduleName;
            ModuleGuid = moduleGuid;
        }

        public string ModuleName { get; }

        public string ModuleGuid { get; }

        internal static TracingModuleAttribute Of(Type traceModuleType) => traceModuleType.GetCustomAttribute<TracingModuleAttribute>(false)
            ?? throw new InvalidOperationException(traceModuleType.FullName + " should be marked with [TracingModule(...)]");
    }

    /// <summary>
    /// Base of the classes that carry a [TracingModule] attribute.
    /// </summary>
    public class TraceModule
    {
    }

    /// <summary>
    /// Traces for the module a [TracingModule] class names, at the levels the FmaLog helpers use.
    /// </summary>
    public sealed class Trace
    {
        private readonly CdfRecorder m_recorder;

        public Trace(Type traceModuleType)
        {
            var module = TracingModuleAttribute.Of(traceModuleType);
            m_recorder = new CdfRecorder(module.ModuleName, module.ModuleGuid);
        }

        public void TraceErr(string message) => m_recorder.RecordTrace((int)Category.Error, (int)SeverityLevel.Urgent, message);

        public void TraceMsg(string message) => m_recorder.RecordTrace((int)Category.Info, (int)SeverityLevel.Urgent, message);

        public void TraceEntryExit(string message) => m_recorder.RecordTrace((int)Category.Entry, (int)SeverityLevel.Informational, message);
    }
}
