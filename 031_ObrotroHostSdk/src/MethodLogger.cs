/*
 * Writes paired entry and exit trace lines for a method through a caller-supplied delegate. The
 * constructor formats the message and emits the entry line at once. Dispose emits the matching
 * exit line, so a using block around the call brackets it.
 */
namespace Obrotro.Host.Sdk
{
    using System;
    using System.Globalization;

    internal class MethodLogger : IDisposable
    {
        private readonly string name;
        public MethodLogger(Action<string, object[]> target, string methodName, string format, params object[] args)
        {
            this.Target = target;
            this.name = methodName;
            // Invariant culture keeps numbers and dates in the message formatted the same on every
            // machine.
            this.Message = String.Format(CultureInfo.InvariantCulture, format, args);
            // Each trace line passes a format string with its arguments, so the target does the
            // final formatting.
            this.Target("-> {0}(\"{1}\") - Entry", new object[] { methodName, this.Message });
        }

        private Action<String, object[]> Target { get; set; }
        private String Message { get; set; }

        public void Dispose()
        {
             Dispose(true);
             GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.Message == null)
                    this.Target("<- {0} - Exit", new object[] { name });
                else
                    this.Target("<- {0}(\"{1}\") - Exit", new object[] { this.name, this.Message });
            }
        }
    }
}
