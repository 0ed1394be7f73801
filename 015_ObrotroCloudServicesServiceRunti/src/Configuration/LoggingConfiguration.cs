namespace Obrotro.CloudServices.ServiceRuntime.Configuration
{
    using System;
    using System.Linq;
    using Obrotro.CloudServices.ServiceRuntime.Logging;

    /// <summary>
    /// Logging configuration information from the config file. 
    /// </summary>
    public class LoggingConfiguration : ILoggingConfiguration
    {
        /// <summary>
        /// Set once at startup. The resolver is created from it on first use.
        /// </summary>
        private Type _loggingConfigurationResolverType;
        private ILoggingConfiguration _resolver;

        /// <summary>
        /// Prevents a default instance of the <see cref="LoggingConfiguration"/> class from being created.
        /// </summary>
        private LoggingConfiguration()
        {
        }

        /// <summary>
        /// Gets the singleton.
        /// </summary>
        public static LoggingConfiguration Instance { get; } = new LoggingConfiguration();

        /// <summary>
        /// Gets or sets the way to construct a LoggingConfiguration. This must be set on application startup.
        /// </summary>
        public Type LoggingConfigurationResolverType
        {
            get
            {
                return _loggingConfigurationResolverType;
            }

            set
            {
                // The type must implement ILoggingConfiguration, directly or through inheritance;
                // null clears it. Activator also needs a public parameterless constructor.
                if ((value != null) && !value.GetInterfaces().Contains(typeof(ILoggingConfiguration)))
                {
                    throw new ArgumentException("Type doesn't implements ILoggingConfiguration");
                }

                _loggingConfigurationResolverType = value;
            }
        }

        /// <summary>
        /// Gets the LoggingConfiguration instance used to apply the settings.
        /// </summary>
        public ILoggingConfiguration Resolver
        {
            get
            {
                // Lazily created on first access. Unlike ServiceConfiguration, this throws when no
                // type has been set.
                return _resolver ?? InitLoggingConfigurationResolver();
            }
        }

        /// <summary>
        /// Reset the resolver, this is needed when the application changed at runtime.
        /// </summary>
        public void ResetResolver()
        {
            // The next Resolver access builds a new instance from the current type.
            _resolver = null;
        }

        private ILoggingConfiguration InitLoggingConfigurationResolver()
        {
            if (LoggingConfigurationResolverType == null)
            {
                throw new InvalidOperationException(
                    $"The static property ServiceRuntime.Configuration.{nameof(LoggingConfiguration)}.LoggingConfigurationResolverType must be set on startup to a type that implements ILoggingConfiguration.");
            }

            _resolver = Activator.CreateInstance(LoggingConfigurationResolverType) as ILoggingConfiguration;

            return _resolver;
        }

        /// <summary>
        /// Gets a value indicating whether local logging is enabled.
        /// </summary>
        public bool IsLocalLoggingEnabled
        {
            get
            {
                // Falls back to false or 0 when the resolver yields nothing.
                return Resolver?.IsLocalLoggingEnabled ?? false;
            }
        }

        /// <summary>
        /// Gets the directory in which to log entries.
        /// </summary>
        public string LocalLoggingDirectory
        {
            get
            {
                return Resolver?.LocalLoggingDirectory;
            }
        }

        /// <summary>
        /// Gets the base name of the log file; if blank, this value defaults to the name of the executable.
        /// </summary>
        public string LocalLoggingFileName
        {
            get
            {
                return Resolver?.LocalLoggingFileName;
            }
        }

        /// <summary>
        /// Gets the maximum size (in bytes) of a log file; once this limit is reached, the logger rolls to a new log file.
        /// </summary>
        public string LocalLoggingMaximumFileSize
        {
            get
            {
                return Resolver?.LocalLoggingMaximumFileSize;
            }
        }

        /// <summary>
        /// Gets the max number of rolling log file backups to keep.
        /// </summary>
        public int LocalLoggingMaxSizeRollBackup
        {
            get
            {
                return Resolver?.LocalLoggingMaxSizeRollBackup ?? 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether trace logging is enabled.
        /// </summary>
        public bool IsTraceLoggingEnabled
        {
            get
            {
                return Resolver?.IsTraceLoggingEnabled ?? false;
            }
        }
    }
}
