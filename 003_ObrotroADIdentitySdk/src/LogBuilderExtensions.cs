namespace Obrotro.ADIdentity.Sdk
{
    using System;
    using System.Text;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// The log calls that build their message in a callback (log.TraceSupportError(msg => msg.Append(...))):
    /// the message is built only when that kind of trace is on.
    /// </summary>
    internal static class LogBuilderExtensions
    {
        public static void TraceSupportInfo(this IFmaLog log, Action<StringBuilder> build)
        {
            if (log.IsTracingSupportInfo())
            {
                log.TraceSupportInfo("{0}", Build(build));
            }
        }

        public static void TraceSupportError(this IFmaLog log, Action<StringBuilder> build) => log.TraceSupportError("{0}", Build(build));

        public static void TraceErr(this IFmaLog log, Action<StringBuilder> build) => log.TraceErr("{0}", Build(build));

        private static string Build(Action<StringBuilder> build)
        {
            var message = new StringBuilder();
            build(message);
            return message.ToString();
        }
    }
}
