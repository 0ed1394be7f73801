using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    /// <summary>
    /// Please don't implement your own log sink! The design is not final yet and will likely change in the near future.
    /// </summary>
    public abstract class LogSink
    {
        /// <summary>
        /// Used to determine if the LogSink is active and should have this LogSourceModule call its Trace method
        /// The sink is responsible for implementing this call in a fast manner
        /// </summary>
        /// <returns>True if the LogSettings should be included, false if the LogSettings should be ignored</returns>
        public abstract bool Enabled(LogSourceModule source, FmaLog.LogSettings logSettings);

        /// <summary>
        /// Trace the IFmaLogInfo via the LogSink implementation
        /// </summary>
        /// <param name="source">The type that receives the logInfo</param>
        /// <param name="logSettings">The settings that should be respected by this Trace call</param>
        /// <param name="logInfo">The LogInfo giving the content of the trace call</param>
        public abstract void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, IFmaLogInfo logInfo);
    }

    // Wrapper to invoke a series of LogSinks
    internal sealed class MultipleLogSinks : LogSink
    {
        // initialise with collection of logsinks to log against
        public MultipleLogSinks(IReadOnlyCollection<LogSink> sinks)
        {
            // The collection is kept as passed, not copied, and is iterated on every call.
            Sinks = sinks;
        }

        private IReadOnlyCollection<LogSink> Sinks { get; }

        /// <summary>
        /// Used to determine if any of the LogSink are active and should have this LogSourceModule call its Trace method
        /// The sink is responsible for implementing this call in a fast manner
        /// </summary>
        /// <returns>True if the LogSettings should be included, false if the LogSettings should be ignored</returns>
        public override bool Enabled(LogSourceModule source, FmaLog.LogSettings logSettings)
        {
            // Returns true on the first enabled sink, so later sinks are never asked.
            foreach (var sink in Sinks)
            {
                if (sink.Enabled(source, logSettings))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Trace the IFmaLogInfo via each of the the LogSink implementations
        /// </summary>
        /// <param name="source">The type that receives the logInfo</param>
        /// <param name="logSettings">The settings that should be respected by this Trace call</param>
        /// <param name="logInfo">The LogInfo giving the content of the trace call</param>
        public override void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, IFmaLogInfo logInfo)
        {
            foreach (var sink in Sinks)
            {
                // The try wraps each sink on its own, so one sink throwing does not stop the sinks
                // after it.
                try
                {
                    // Enabled is asked again for each sink, so only the sinks that want this
                    // message receive it, even though the combined check already passed.
                    if (sink.Enabled(source, logSettings))
                    {
                        sink.Trace(source, logSettings, logInfo);
                    }
                }
                catch (Exception)
                {
                    //  a failure in the log sink must not impact the main application
                }
            }
        }
    }
}
