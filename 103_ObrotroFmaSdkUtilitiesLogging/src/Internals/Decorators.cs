using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using FmaLog;
using Obrotro.Fma.Sdk.Utilities.Logging.Mapper;
using Obrotro.Xaxd.DistributedTracing;

namespace Obrotro.Fma.Sdk.Utilities.Logging.Internals
{
    /// <summary>
    /// Base of the IFmaLog decorators: everything goes on to the wrapped logger, with the settings
    /// adjusted by Adjust and the entry wrapped by Wrap.
    /// </summary>
    internal abstract class FmaLogDecorator : IFmaLog
    {
        private readonly IFmaLog logTo;

        protected FmaLogDecorator(IFmaLog logTo)
        {
            this.logTo = logTo;
        }

        protected virtual IFmaLog LogTo => logTo;

        public IFmaLog LoggerWithoutExtensions => LogTo.LoggerWithoutExtensions;

        public bool IsTracing(LogSettings logSettings) => LogTo.IsTracing(Adjust(logSettings));

        public void Trace(LogSettings logSettings, IFmaLogInfo logInfo) => LogTo.Trace(Adjust(logSettings), Wrap(logInfo));

        public bool IsLogging(Type type) => type.IsInstanceOfType(this) || LogTo.IsLogging(type);

        protected virtual LogSettings Adjust(LogSettings logSettings) => logSettings;

        protected virtual IFmaLogInfo Wrap(IFmaLogInfo logInfo) => logInfo;
    }

    /// <summary>
    /// Puts text before every message.
    /// </summary>
    internal sealed class PrefixHelper : FmaLogDecorator
    {
        private readonly Func<StringBuilder, bool, bool> prefix;

        public PrefixHelper(IFmaLog logTo, Func<StringBuilder, bool, bool> prefix) : base(logTo)
        {
            this.prefix = prefix;
        }

        protected override IFmaLogInfo Wrap(IFmaLogInfo logInfo) => new WrappedLogInfo(logInfo, prefix, null);
    }

    /// <summary>
    /// In the cloud, sends entries to always-on tracing (which is collected for Splunk) as well as,
    /// or instead of, CDF. On-premises entries pass unchanged.
    /// </summary>
    internal class SplunkCapture : FmaLogDecorator
    {
        private readonly SplunkLogDestination splunkLogDestination;
        private readonly bool isCloudTracing;

        public SplunkCapture(IFmaLog logTo, bool isCloudTracing)
            : this(logTo, SplunkLogDestination.CdfAndAlwaysOnTracing, isCloudTracing)
        {
        }

        public SplunkCapture(IFmaLog logTo, SplunkLogDestination splunkLogDestination, bool isCloudTracing) : base(logTo)
        {
            this.splunkLogDestination = splunkLogDestination;
            this.isCloudTracing = isCloudTracing;
        }

        protected virtual bool SplunkEnabled => isCloudTracing;

        protected override LogSettings Adjust(LogSettings logSettings)
        {
            if (!SplunkEnabled)
            {
                return logSettings;
            }
            var destination = splunkLogDestination == SplunkLogDestination.AlwaysOnTracing
                ? LogDestinations.AlwayOnTracing
                : logSettings.LogDestination | LogDestinations.AlwayOnTracing;
            return new LogSettings(logSettings.Category, logSettings.Level, destination);
        }
    }

    /// <summary>
    /// SplunkCapture that asks the delegate at each entry whether Splunk is wanted.
    /// </summary>
    internal sealed class SplunkCaptureIfLambda : SplunkCapture
    {
        private readonly Func<bool> splunkIsEnabled;

        public SplunkCaptureIfLambda(IFmaLog logTo, Func<bool> splunkIsEnabled, bool isCloudTracing)
            : this(logTo, splunkIsEnabled, SplunkLogDestination.CdfAndAlwaysOnTracing, isCloudTracing)
        {
        }

        public SplunkCaptureIfLambda(IFmaLog logTo, Func<bool> splunkIsEnabled, SplunkLogDestination splunkLogDestination, bool isCloudTracing)
            : base(logTo, splunkLogDestination, isCloudTracing)
        {
            this.splunkIsEnabled = splunkIsEnabled;
        }

        protected override bool SplunkEnabled => base.SplunkEnabled && splunkIsEnabled();
    }

    /// <summary>
    /// Adds a fixed set of properties to every entry.
    /// </summary>
    internal class PropertiesLogger : FmaLogDecorator
    {
        private readonly IReadOnlyCollection<KeyValuePair<string, object>> properties;

        public PropertiesLogger(IFmaLog logTo, IReadOnlyCollection<KeyValuePair<string, object>> properties) : base(logTo)
        {
            this.properties = properties;
        }

        protected override IFmaLogInfo Wrap(IFmaLogInfo logInfo) => new WrappedLogInfo(logInfo, null, properties);
    }

    internal sealed class PropertyLogger<T> : PropertiesLogger
    {
        public PropertyLogger(IFmaLog logTo, string key, T value)
            : base(logTo, new[] { new KeyValuePair<string, object>(key, value) })
        {
        }
    }

    /// <summary>
    /// Adds the caller's line, member and file to every entry.
    /// </summary>
    internal sealed class LineInfoCapture : PropertiesLogger
    {
        public LineInfoCapture(IFmaLog logTo, int line, string method, string file)
            : base(logTo, new[]
            {
                new KeyValuePair<string, object>("Line", line),
                new KeyValuePair<string, object>("Method", method),
                new KeyValuePair<string, object>("File", file)
            })
        {
        }
    }

    /// <summary>
    /// Adds parameters as properties, mapped only when an entry is written. Without a mapper each
    /// parameter is its own property.
    /// </summary>
    internal sealed class PropertyMappingLogger : FmaLogDecorator
    {
        private readonly IReadOnlyCollection<KeyValuePair<string, object>> parameters;
        private readonly IPropertyMapper propertyMapper;

        public PropertyMappingLogger(IFmaLog logTo, IReadOnlyCollection<KeyValuePair<string, object>> parameters, IPropertyMapper propertyMapper) : base(logTo)
        {
            this.parameters = parameters;
            this.propertyMapper = propertyMapper;
        }

        protected override IFmaLogInfo Wrap(IFmaLogInfo logInfo)
        {
            var properties = propertyMapper == null ? parameters : parameters.SelectMany(propertyMapper.Map).ToList();
            return new WrappedLogInfo(logInfo, null, properties);
        }
    }

    /// <summary>
    /// Adds the transaction id of the activity current when the entry is written and, for the
    /// trace context, its W3C id. Nothing is added while no activity runs.
    /// </summary>
    internal sealed class TraceContextLogger : FmaLogDecorator
    {
        private readonly bool withTraceParent;

        public TraceContextLogger(IFmaLog logTo, bool withTraceParent) : base(logTo)
        {
            this.withTraceParent = withTraceParent;
        }

        protected override IFmaLogInfo Wrap(IFmaLogInfo logInfo)
        {
            var activity = Activity.Current;
            if (activity == null)
            {
                return logInfo;
            }
            var properties = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("TransactionId", activity.TransactionId()) };
            if (withTraceParent)
            {
                properties.Add(new KeyValuePair<string, object>("TraceParent", activity.Id));
            }
            return new WrappedLogInfo(logInfo, null, properties);
        }
    }

    /// <summary>
    /// Follows a logger that can be replaced after this one was handed out.
    /// </summary>
    internal sealed class ForwardingLog : FmaLogDecorator
    {
        private readonly Func<IFmaLog> target;

        public ForwardingLog(Func<IFmaLog> target) : base(null)
        {
            this.target = target;
        }

        protected override IFmaLog LogTo => target();
    }
}
