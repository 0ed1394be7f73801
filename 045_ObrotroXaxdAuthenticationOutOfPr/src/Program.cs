using System.Threading.Tasks;
using Obrotro.Xaxd.Cli.Core;
using Microsoft.Extensions.Logging.Abstractions;

namespace Obrotro.Xaxd.Authentication.OutOfProc
{
    /// <summary>
    /// The out-of-process sign-in program. The parent process creates an anonymous pipe and starts it with
    /// the Athena options, e.g. <c>--client-id ID --route-template URI --pipe-id HANDLE --parent-process-id PID</c>;
    /// it reads the token message from the pipe, and the exit code tells whether one was written (0) or not (1).
    /// </summary>
    internal static class Program
    {
        private static Task<int> Main(string[] args)
        {
            return CommandLine.RunAsync(new Athena(), args, NullLogger.Instance);
        }
    }
}
