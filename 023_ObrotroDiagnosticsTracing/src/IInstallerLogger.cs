/*
 * Declares a logger with an empty call, a plain-message call and a format-with-arguments call.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public interface IInstallerLogger
    {
        void LogMessage();

        void LogMessage(string message);

        void LogMessage(string format, params object[] args);
    }
}
