namespace Obrotro.CloudServices.Logging
{
    /// <summary>Severity of a logged message.</summary>
    public enum LoggingLevel
    {
        Verbose,
        Info,
        Warning,
        Error,
    }

    /// <summary>Kind of a logged message.</summary>
    public enum LoggingType
    {
        General,
    }

    /// <summary>
    /// The plain message logger the cloud libraries write to.
    /// </summary>
    public interface ILogger
    {
        void Write(string message, LoggingLevel level = LoggingLevel.Info, LoggingType type = LoggingType.General);
    }

    /// <summary>A logger that drops every message.</summary>
    public sealed class NullLogger : ILogger
    {
        public void Write(string message, LoggingLevel level = LoggingLevel.Info, LoggingType type = LoggingType.General)
        {
        }
    }
}
