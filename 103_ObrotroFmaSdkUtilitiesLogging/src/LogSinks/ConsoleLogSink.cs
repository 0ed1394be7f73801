/*
 * Writes each message to the console as one line, prefixed by the module name and a colon;
 * maxLevel is passed to the base class.
 */
using System;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    /// <summary>
    /// A LogSink to support the Console
    /// </summary>
    internal sealed class ConsoleLogSink : SimpleLogSink
    {
        public ConsoleLogSink(int maxLevel) : base(maxLevel) { }

        public override void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, string message)
        {
            // For module "Net" and message "ready", this writes "Net:ready" plus a newline.
            Console.Write(source.ModuleName + ":" + message + Environment.NewLine);
        }
    }
}
