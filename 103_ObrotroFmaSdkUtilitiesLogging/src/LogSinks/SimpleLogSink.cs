using System.Globalization;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    /// <summary>
    /// A sink that takes every category up to a maximum severity level and writes the entry as one
    /// line of text.
    /// </summary>
    public abstract class SimpleLogSink : LogSink
    {
        private readonly int maxLevel;

        protected SimpleLogSink(int maxLevel)
        {
            this.maxLevel = maxLevel;
        }

        public override bool Enabled(LogSourceModule source, FmaLog.LogSettings logSettings) => (int)logSettings.Level <= maxLevel;

        public override void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, IFmaLogInfo logInfo)
        {
            Trace(source, logSettings, logInfo.ToString(CultureInfo.InvariantCulture));
        }

        public abstract void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, string message);
    }
}
