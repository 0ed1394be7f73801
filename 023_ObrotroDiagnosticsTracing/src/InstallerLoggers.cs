/*
 * Three interchangeable IInstallerLogger implementations: one discards every message, one writes
 * to the console, and one forwards to an installer InstallContext, so callers can switch output
 * without changing their logging calls.
 */
using System;
using System.Configuration.Install;
using System.Globalization;

namespace Obrotro.Diagnostics.Tracing
{
    internal sealed class NullLogger : IInstallerLogger
    {
        public void LogMessage()
        {
        }

        public void LogMessage(string message)
        {
        }

        public void LogMessage(string format, params object[] args)
        {
        }
    }

    internal sealed class ConsoleLogger : IInstallerLogger
    {
        public void LogMessage()
        {
            Console.WriteLine();
        }

        public void LogMessage(string message)
        {
            Console.WriteLine(message);
        }

        public void LogMessage(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }
    }
    internal sealed class ContextLogger : IInstallerLogger
    {
        private readonly InstallContext m_context;

        /// <summary>
        /// The context is not checked for null here, so a null context throws on the first
        /// LogMessage call.
        /// </summary>
        public ContextLogger(InstallContext context)
        {
            this.m_context = context;
        }

        public void LogMessage()
        {
            // An empty string stands in for a blank line, matching ConsoleLogger's parameterless
            // WriteLine.
            m_context.LogMessage(string.Empty);
        }

        public void LogMessage(string message)
        {
            m_context.LogMessage(message);
        }

        public void LogMessage(string format, params object[] args)
        {
            // Invariant culture keeps logged values locale-independent, e.g. 1.5 stays "1.5"
            // rather than "1,5".
            m_context.LogMessage(string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
