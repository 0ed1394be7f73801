using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System;
using System.Xml;
using NLog;
using NLog.Config;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    internal sealed class NLogSink : LogSink
    {
        public NLogSink(string configFileName)
        {
            try
            {
                // The path may contain environment variables. Any failure, from reading or
                // parsing, leaves NLog's existing configuration in place.
                configFileName = Environment.ExpandEnvironmentVariables(configFileName);
                string xmlContent = File.ReadAllText(configFileName);
                using (XmlReader xmlStream = XmlReader.Create(new StringReader(xmlContent)))
                {
                    // Replaces NLog's global configuration for the whole process, not just for
                    // this sink. ReconfigExistingLoggers then makes already-created loggers pick
                    // up the new rules.
                    LogManager.Configuration = new XmlLoggingConfiguration(xmlStream, null);
                    LogManager.ReconfigExistingLoggers();
                }
            }
            catch (Exception)
            {
                //ignore exception that maybe thrown by config lo parsing
            }
        }

        /// <summary>
        /// Used to know if NLog is active and should have this LogSourceModule call its Trace method
        /// </summary>
        public override bool Enabled(LogSourceModule source, FmaLog.LogSettings logSettings)
        {
            /*
             * This call is as lightweight as can be
             * 
             * https://github.com/NLog/NLog/wiki/Logger.IsTraceEnabled-Property
             * 
             * We could also consider using:- logger.ForTraceEvent().IsEnabled()
             * Which would route us to the same check, however it has a little bit more overhead so it's not used
             */

            Logger currentLogger = LogManager.GetLogger(source.ModuleName);
            if (currentLogger != null)
            {

                // A category with no matching case falls through to false, so combined flags are
                // never reported as enabled.
                switch (logSettings.Category)
                {
                    case FmaLog.Category.Entry:
                        return currentLogger.IsTraceEnabled;
                    case FmaLog.Category.Error:
                        return currentLogger.IsErrorEnabled;
                    case FmaLog.Category.Info:
                        return currentLogger.IsInfoEnabled;
                    case FmaLog.Category.Warning:
                        return currentLogger.IsWarnEnabled;
                    // NLog doesn't have Private, Performance and Noise so these will all log under "debug"
                    case FmaLog.Category.Private:
                    case FmaLog.Category.Performance:
                    case FmaLog.Category.Noise:
                        return currentLogger.IsDebugEnabled;
                }
            }
            return false;
        }


        /// <summary>
        /// Logging entry point
        /// </summary>
        public override void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, IFmaLogInfo logInfo)
        {
            // ForErrorEvent== on 14 April 2020 it uses ThreadLocal-backed cache, See https://nlog-project.org/2018/05/28/nlog-4-6-and-net-core-2-1.html#iloggerextensions
            // its beter to use these ForError etc. methods rather than the older and extra Log(LogLevel.Error, "Message) approach.

            Logger logger = LogManager.GetLogger(source.ModuleName);
            if (logger != null)
            {
                LogEventBuilder currLogEvent;
                switch (logSettings.Category)
                {
                    case FmaLog.Category.Entry:
                        currLogEvent = logger.ForTraceEvent();
                        break;
                    case FmaLog.Category.Error:
                        currLogEvent = logger.ForErrorEvent();
                        break;
                    // Error and Info combined are dropped here without logging anything.
                    case FmaLog.Category.Error | FmaLog.Category.Info:
                    // Note: This should never get executed other than in test cases.
                    // This is because the only person who logs Error|Info is Log.TestFailure.
                    // There is no consumption mechanism in the product code that even lets it to reaches TraceTrace
                    // LCOV_EXCL_START
                        return;
                    // LCOV_EXCL_STOP

                    case FmaLog.Category.Info:
                        currLogEvent = logger.ForInfoEvent();
                        break;
                    case FmaLog.Category.Warning:
                        currLogEvent = logger.ForWarnEvent();
                        break;

                    // Private, Performance and Noise all map down onto the Debug log level in NLOG that we have been using for the past couple of SDK releases, we may want to invest in changing this at some date.
                    case FmaLog.Category.Private:
                    case FmaLog.Category.Performance:
                    case FmaLog.Category.Noise:
                        currLogEvent = logger.ForDebugEvent();
                        break;
                    default:
                        return;
                }

                // PreferProperties is changed on the caller's object only for the duration of this
                // call; the finally block restores it even if NLog throws.
                bool preferPropReset = logInfo.PreferProperties;
                try
                {
                    // This logging infrastructure is on a very high performance code path, we are concerned with minimising run time and memory allocations.
                    // Unfortunately the interface to NLog means we are forced into a few avoidable heap allocations to add the KVP properties that are required to support their parameterized format string pattern
                    logInfo.PreferProperties = true;
                    
                    // The message is rendered with PreferProperties set, and the pairs are then
                    // attached as NLog event properties.
                    currLogEvent = currLogEvent.Message(logInfo.ToString(CultureInfo.InvariantCulture));
                    if (logInfo.HasProperties)
                    {
                        // certain SDK calls will have more than one kvp, which is why we go directly to this format, rather than having a special condition for 1 kvp
                        // because the kvp's are already IEnumerable, we can skip an extra heap allocation by skipping the params keyword here.
                        currLogEvent.Properties(logInfo.PropertyKvps);
                    }

                    // The null and zero arguments pass no caller file, member or line information.
                    currLogEvent.Log(null, null, null, 0);
                }
                finally 
                {
                    logInfo.PreferProperties = preferPropReset;
                }
            }
        }

        /// <summary>
        /// Every event is logged at Info level, whatever eventType says; eventType is carried only
        /// as the "Level" property.
        /// </summary>
        public static void LogEvent(LogSourceModule source, long eventId, Enum eventIdEnum, EventLogEntryType eventType,
            string message)
        {
            var currentLogger = LogManager.GetLogger(source.ModuleName);
            if (currentLogger != null)
            {
                var logEventInfo = new LogEventInfo
                {
                    Message = message,
                    Level = LogLevel.Info
                };
                logEventInfo.Properties["EventId"] = eventId;
                logEventInfo.Properties["EventName"] = eventIdEnum;
                logEventInfo.Properties["Level"] = eventType;
                currentLogger.Log(logEventInfo);
            }
        }
    }
}
