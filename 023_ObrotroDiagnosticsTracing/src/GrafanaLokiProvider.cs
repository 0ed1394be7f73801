using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// A CDF provider that transmits trace events to a Grafana Loki server via HTTP.
    /// </summary>
    public class GrafanaLokiProvider : CtxTraceListener, ITraceProvider, ITraceWriter
    {
        /// <summary>
        /// The TenantId optional XML attribute name.
        /// </summary>
        public const string TenantIdAttribute = "tenantId";

        /// <summary>
        /// The Token optional XML attribute name.
        /// </summary>
        public const string TokenAttribute = "token";

        /// <summary>
        /// The HttpEventCollectorUri optional XML attribute name.
        /// </summary>
        public const string HttpEventCollectorUriAttribute = "httpEventCollectorUri";

        /// <summary>
        /// The Environment optional XML attribute name.
        /// </summary>
        public const string EnvironmentAttribute = "environment";

        /// <summary>
        /// The Geo optional XML attribute name.
        /// </summary>
        public const string GeoAttribute = "geo";

        /// <summary>
        /// The Product optional XML attribute name.
        /// </summary>
        public const string ProductAttribute = "product";

        /// <summary>
        /// The Component optional XML attribute name.
        /// </summary>
        public const string ComponentAttribute = "component";

        /// <summary>
        /// The thread priority optional XML attribute name.
        /// </summary>
        public const string ThreadPriorityAttribute = "threadPriority";

        /// <summary>
        /// The properties wrapper optional XML attribute name.
        /// </summary>
        public const string PropertiesWrapperAttribute = "propertiesWrapper";

        /// <summary>
        /// The properties wrapper exclude optional XML attribute name.
        /// </summary>
        public const string PropertiesWrapperExcludeAttribute = "propertiesWrapperExclude";

        /// <summary>
        /// The excluded properties optional XML attribute name.
        /// </summary>
        public const string ExcludedPropertiesAttribute = "excludedProperties";

        /// <summary>
        /// The embed json always optional XML attribute name.
        /// </summary>
        public const string EmbedJsonAlwaysAttribute = "embedJsonAlways";

        /// <summary>
        /// The flush on shutdown optional XML attribute name.
        /// </summary>
        public const string FlushOnShutdownAttribute = "flushOnShutdown";

        /// <summary>
        /// The dispose grafana loki sender on dispose XML attribute name.
        /// </summary>
        public const string DisposeSenderAttribute = "disposeGrafanaLokiSender";

        /// <summary>
        /// Set in Create or in InitializeProvider, and set back to null on Dispose. Every trace
        /// method calls it without checking, so tracing after Dispose throws
        /// NullReferenceException.
        /// </summary>
        private GrafanaLokiSender m_sender;

        /// <summary>
        /// When true, Dispose also disposes the shared sender; InitializeProvider overwrites this
        /// with the disposeGrafanaLokiSender setting, or true if that setting is absent.
        /// </summary>
        private bool m_disposeGrafanaLokiSender;

        /// <summary>
        /// These explicit ITraceWriter methods keep the time passed in; threadId and
        /// processorNumber are not sent.
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            // "Verbose" is written as a literal, while the other categories use nameof, which
            // gives the same text as their names.
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message)
            {
                TraceCategory = "Verbose"
            });
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message)
            {
                TraceCategory = nameof(TraceCategory.Information)
            });
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message)
            {
                TraceCategory = nameof(TraceCategory.Warning)
            });
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_sender.Send(new EventTrace(time, ModuleName, traceContext, message)
            {
                TraceCategory = nameof(TraceCategory.Error)
            });
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            // A literal is used here because the category value goes out with the event; it must
            // match what the server side filters on.
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = "Verbose" });
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = "Verbose" });
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = nameof(TraceCategory.Information) });
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = nameof(TraceCategory.Information) });
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = nameof(TraceCategory.Warning) });
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = nameof(TraceCategory.Warning) });
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = nameof(TraceCategory.Error) });
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args) { TraceCategory = nameof(TraceCategory.Error) });
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName]string message = "")
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message)
            {
                TraceCategory = nameof(TraceCategory.EntryExit)
            });
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args)
            {
                TraceCategory = nameof(TraceCategory.EntryExit)
            });
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message)
            {
                TraceCategory = nameof(TraceCategory.Performance)
            });
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, format, args)
            {
                TraceCategory = nameof(TraceCategory.Performance)
            });
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = "Verbose" });
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = "Verbose" });
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = nameof(TraceCategory.Information) });
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = nameof(TraceCategory.Information) });
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = nameof(TraceCategory.Warning) });
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = nameof(TraceCategory.Warning) });
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message) { TraceCategory = nameof(TraceCategory.Error) });
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args) { TraceCategory = nameof(TraceCategory.Error) });
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName]string message = "")
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message)
            {
                TraceCategory = nameof(TraceCategory.EntryExit)
            });
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args)
            {
                TraceCategory = nameof(TraceCategory.EntryExit)
            });
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, message)
            {
                TraceCategory = nameof(TraceCategory.Performance)
            });
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, traceContext, format, args)
            {
                TraceCategory = nameof(TraceCategory.Performance)
            });
        }

        /// <summary>
        /// Indicates whether this provider is thread safe.
        /// </summary>
        public override bool IsThreadSafe =>
            // sending an event trace to a GrafanaLokiSender is always thread safe
            // (in addition, this provider has no Trace call-back method anyway).
            true;

        /// <summary>
        /// A trace method.
        /// </summary>
        /// <param name="eventCache">The event cache.</param>
        /// <param name="source">The provider name.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="message">The message to write.</param>
        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            // ListenerWrite can be called before the provider is initialized, so m_sender is made
            // sure to exist before use. eventCache and source are not sent; the module name is
            // used as the source.
            InitializeListenerIfNeeded();
            m_sender.Send(new EventTrace(DateTime.UtcNow, ModuleName, message) { TraceCategory = traceCategory.Name });
        }

        /// <summary>
        /// Flushes pending events in the buffer.
        /// </summary>
        public override void Flush()
        {
            // A listener built from configuration may be flushed before its first write, so
            // initialization is forced here. Throws NullReferenceException once Dispose has
            // cleared m_sender.
            InitializeListenerIfNeeded();
            m_sender.Flush();
        }

        /// <summary>
        /// Gets the underlying Grafana Loki sender.
        /// </summary>
        public GrafanaLokiSender Sender => m_sender;


        /// <summary>
        /// Creates a new instance of the <see cref="GrafanaLokiProvider"/> class.
        /// </summary>
        /// <param name="name">The provider name.</param>
        /// <param name="sender">The underlying Grafana Loki sender to use.</param>
        /// <param name="flushOnShutdown">true to flush pending events in the buffer on shutdown; otherwise false to discard them.</param>
        /// <param name="disposeGrafanaLokiSender">true to flush and dispose <paramref name="sender"/> when this instance is disposed; otherwise false.</param>
        /// <returns>The <see cref="GrafanaLokiProvider"/> instance related to <paramref name="name"/>.</returns>
        public static GrafanaLokiProvider Create(string name, GrafanaLokiSender sender, bool flushOnShutdown = true, bool disposeGrafanaLokiSender = true)
        {
            // The sender is checked before the name lookup, so a null sender throws even if a
            // provider with that name already exists.
            if (sender == null)
            {
                throw new ArgumentNullException(nameof(sender));
            }

            // An existing provider is returned unchanged; the sender and both flags passed to this
            // call are then ignored.
            if (LookupInstance(name, out CtxTraceListener provider))
            {
                return (GrafanaLokiProvider)provider;
            }

            // m_sender is assigned here only to be replaced: InitializeProvider asks
            // GrafanaLokiSender.GetInstance for a sender using the settings copied from this one
            // below.
            var prv = new GrafanaLokiProvider(name)
            {
                m_sender = sender,
                m_disposeGrafanaLokiSender = disposeGrafanaLokiSender
            };

            // The sender's settings are passed through the same attribute path as configuration,
            // so InitializeProvider has only one place to read them from. disposeGrafanaLokiSender
            // is in this list too, so InitializeProvider keeps the value set just above.
            var attr = new SettingGetterContext(prv, default(SettingGetter)
                .With(TenantIdAttribute, sender.TenantId)
                .With(TokenAttribute, sender.Token)
                .With(EnvironmentAttribute, sender.Environment)
                .With(GeoAttribute, sender.Geo)
                .With(ProductAttribute, sender.Product)
                .With(ComponentAttribute, sender.Component)
                .With(HttpEventCollectorUriAttribute, sender.HttpEventCollectorUri.ToString())
                .With(FlushOnShutdownAttribute, flushOnShutdown.ToString(CultureInfo.InvariantCulture))
                .With(DisposeSenderAttribute, disposeGrafanaLokiSender.ToString(CultureInfo.InvariantCulture))
                );
            // Passing false marks this instance as a directly created provider rather than a
            // configured listener.
            prv.InitializeProvider(attr, false); // assume by default that this TraceListener is ready to use
            return prv;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="GrafanaLokiProvider"/> class.
        /// This method can be used to create a <see cref="GrafanaLokiProvider"/> instance from its basic required properties.
        /// Other named parameters are optional and sensible defaults will be used if they are not provided.
        /// To create a <see cref="GrafanaLokiProvider"/> instance from all its potential properties, use other <see cref="Create(string,GrafanaLokiSender,bool,bool)"/> methods.
        /// </summary>
        /// <param name="name">The provider name.</param>
        /// <param name="environment">The environment (so, instance) of the product.</param>
        /// <param name="tenantId">
        /// The customer identifier attributed to the owner of the account; This value is embedded directly into the URI.
        /// Useful only if the end point has multiple customers to identify each individual's record for logging and analytics.
        /// This feature exists to be backward compatible, single-tenant receivers such as logzio should ignore this value.
        /// </param>
        /// <param name="token">The token used for authentication.</param>
        /// <param name="httpEventCollectorUri">This is the URI to the target HTTP Event Collector/Receiver.</param>
        /// <param name="component">The applicative subsystem.</param>
        /// <param name="flushOnShutdown">true to flush pending events in the buffer on shutdown; otherwise false to discard them.</param>
        /// <param name="disposeGrafanaLokiSender">true to flush and dispose the underlying sender when this instance is disposed; otherwise false.</param>
        /// <returns>The <see cref="GrafanaLokiProvider"/> instance related to <paramref name="name"/>.</returns>
        public static GrafanaLokiProvider Create(string name, string environment, string tenantId, string token, Uri httpEventCollectorUri, string component, bool flushOnShutdown = true, bool disposeGrafanaLokiSender = true)
        {
            // Each null check reports the attribute name as the parameter name, to match the
            // configuration keys. component is not checked and may be null.
            if (environment == null)
            {
                throw new ArgumentNullException(EnvironmentAttribute);
            }

            if (tenantId == null)
            {
                throw new ArgumentNullException(TenantIdAttribute);
            }

            if (token == null)
            {
                throw new ArgumentNullException(TokenAttribute);
            }

            if (httpEventCollectorUri == null)
            {
                throw new ArgumentNullException(HttpEventCollectorUriAttribute);
            }

            // The lookup runs after validation, so invalid arguments throw even when a provider
            // with this name already exists.
            if (LookupInstance(name, out CtxTraceListener provider))
            {
                return (GrafanaLokiProvider)provider;
            }

            var prv = new GrafanaLokiProvider(name)
            {
                m_disposeGrafanaLokiSender = disposeGrafanaLokiSender
            };

            // AbsoluteUri gives the full URI text that InitializeProvider hands back to new Uri.
            // Geo and product are not given, so GetAttribute decides their values.
            var attr = new SettingGetterContext(prv, default(SettingGetter)
                .With(EnvironmentAttribute, environment)
                .With(TenantIdAttribute, tenantId)
                .With(TokenAttribute, token)
                .With(HttpEventCollectorUriAttribute, httpEventCollectorUri.AbsoluteUri)
                .With(ComponentAttribute, component)
                .With(FlushOnShutdownAttribute, flushOnShutdown.ToString(CultureInfo.InvariantCulture))
                .With(DisposeSenderAttribute, disposeGrafanaLokiSender.ToString(CultureInfo.InvariantCulture))
                );
            prv.InitializeProvider(attr, false); // assume by default that this TraceListener is ready to use
            return prv;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="GrafanaLokiProvider"/> class.
        /// </summary>
        public GrafanaLokiProvider()
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="GrafanaLokiProvider"/> class.
        /// </summary>
        /// <param name="name">The provider name.</param>
        public GrafanaLokiProvider(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Gets a list of the supported XML attributes.
        /// </summary>
        /// <returns>A list of the supported XML attributes.</returns>
        protected override string[] GetSupportedAttributes()
        {
            // Only these attributes are listed for configuration, although InitializeProvider also
            // reads tenantId, geo, product, component and the rest.
            return new[]
            {
                EnabledAttribute, // from base
                EnvironmentAttribute,
                TokenAttribute,
                HttpEventCollectorUriAttribute,
                ThreadPriorityAttribute,
                FlushOnShutdownAttribute,
                DisposeSenderAttribute
            };
        }

        /// <summary>
        /// Initializes this instance using the specified context in a thread safe way.
        /// </summary>
        /// <param name="context">The <see cref="SettingGetterContext"/> to initialize this instance.</param>
        /// <param name="isListener">true indicates that this provider is being created as a listener; otherwise false.</param>
        /// <returns>This <see cref="GrafanaLokiProvider"/> instance.</returns>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            // The lock and the m_initialized check make repeated or concurrent initialization a
            // no-op after the first call.
            lock (SyncRoot)
            {
                if (m_initialized)
                {
                    return this;
                }

                // The base runs first because it sets up state that later code relies on, such as
                // module name and enabled flag.
                base.InitializeProvider(context, isListener);

                // use optional attributes
                string attrValue = context.GetAttribute(DisposeSenderAttribute);
                // A missing value means true. Any text other than "True" or "False", compared
                // without case, makes bool.Parse throw FormatException, which leaves the provider
                // uninitialized.
                m_disposeGrafanaLokiSender = attrValue == null || bool.Parse(attrValue);

                var environment = context.GetAttribute(EnvironmentAttribute);
                var geo = context.GetAttribute(GeoAttribute);
                var product = context.GetAttribute(ProductAttribute);
                var component = context.GetAttribute(ComponentAttribute);
                // GetInstance hands out a shared, reference-counted sender. new Uri throws if the
                // URI attribute is null or not an absolute URI.
                m_sender = GrafanaLokiSender.GetInstance(environment, geo, product, component, context.GetAttribute(TenantIdAttribute), context.GetAttribute(TokenAttribute), new Uri(context.GetAttribute(HttpEventCollectorUriAttribute)), null);
                // Only the first holder of a shared sender sets the settings below; later
                // providers sharing the sender get whatever the first one set, whatever their own
                // configuration says.
                if (m_sender.RefCount == 1)
                {
                    // now use settings that are only applied the first time this class is initialized.
                    attrValue = context.GetAttribute(ThreadPriorityAttribute);
                    if (attrValue != null)
                    {
                        // Enum.Parse uses case-sensitive names such as "BelowNormal" and throws on
                        // any unknown value.
                        m_sender.Priority = (ThreadPriority)Enum.Parse(typeof(ThreadPriority), attrValue);
                    }

                    attrValue = context.GetAttribute(FlushOnShutdownAttribute);
                    m_sender.FlushOnShutdown = attrValue == null || bool.Parse(attrValue);

                    attrValue = context.GetAttribute(PropertiesWrapperAttribute);
                    if (attrValue != null)
                    {
                        m_sender.PropertiesWrapper = attrValue;
                    }

                    attrValue = context.GetAttribute(PropertiesWrapperExcludeAttribute);
                    if (attrValue != null)
                    {
                        // Values are separated by spaces, and repeated spaces make no empty
                        // entries; for example "a  b" gives {"a","b"}.
                        m_sender.PropertiesWrapperExclude = attrValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    attrValue = context.GetAttribute(ExcludedPropertiesAttribute);
                    if (attrValue != null)
                    {
                        m_sender.ExcludedProperties = attrValue.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    attrValue = context.GetAttribute(EmbedJsonAlwaysAttribute);
                    if (attrValue != null)
                    {
                        m_sender.EmbedJsonAlways = bool.Parse(attrValue);
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Releases unmanaged resources and optionally releases managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // A provider that was never initialized has no sender and goes straight to the base
            // dispose.
            if (disposing && m_sender != null)
            {
                try
                {
                    // There is no guarantee that the event raises before the sender is disposed,
                    // however in this situation it is rather better to loose a trace than to hit an ObjectDisposedException.
                    if (m_disposeGrafanaLokiSender)
                    {
                        // Disposing a shared sender affects every provider that holds it unless
                        // its own reference counting prevents that.
                        m_sender.Dispose();
                    }

                    // The field is cleared whether or not the sender was disposed, so later trace
                    // calls throw NullReferenceException instead of reaching a disposed sender.
                    m_sender = null;
                }
                catch (Exception ex)
                {
                    // Failures are reported through another module's trace so that Dispose still
                    // reaches the base dispose below.
                    TraceModules.System.TraceError(ex.ToString());
                }
            }

            base.Dispose(disposing);
        }
    }
}
