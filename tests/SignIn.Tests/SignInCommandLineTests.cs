using System;
using System.IO;
using Obrotro.Xaxd.Authentication.OutOfProc;
using Obrotro.Xaxd.Cli.Core;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;

namespace SignIn.Tests
{
    // 045's window and browser are Windows-only; these run the program up to the point where it would open them.
    public class SignInCommandLineTests
    {
        // AUTH (045 out-of-process sign-in): started without the parent's pipe, the program opens no window,
        // exits with 1 and says which option is missing.
        [Fact]
        public void Program_WithoutPipeHandle_ExitsWithUsage()
        {
            var args = new[] { "--client-id", "ps-client", "--route-template", "http://127.0.0.1:5000/[customerid]/[service]" };
            // The entry point the compiler makes for the async Main waits for it and returns its exit code.
            var (exitCode, error) = WithStandardError(() => (int)typeof(Athena).Assembly.EntryPoint.Invoke(null, new object[] { args }));

            Assert.Equal(1, exitCode);
            Assert.Contains("The PipeHandle field is required.", error);
            Assert.Contains("--pipe-id  The pipe identifier (required)", error);
        }

        // Without --pipe-id the command stops at validation, after its options are bound.
        [Fact]
        public void Run_SetsOptionsByAlias_AndDefaultsForTheRest()
        {
            var athena = new Athena();

            WithStandardError(() => CommandLine.RunAsync(athena, new[] { "--client-id", "ps-client", "--route-template", "t", "--customer-id", "acme", "--parent-process-id", "42", "--athena-uri", "http://127.0.0.1:5001/" }, NullLogger.Instance).Result);

            Assert.Equal(("ps-client", "t", "acme", 42, "http://127.0.0.1:5001/"), (athena.ClientId, athena.RouteTemplate, athena.CustomerId, athena.ParentProcessId, athena.AthenaUri));
            Assert.Equal("https://ralvevan-powershell/", athena.RedirectUri);
        }

        [Theory]
        [InlineData("Unknown option '--tenant-id'.", "--tenant-id", "acme")]
        [InlineData("not-a-number is not a valid value for Int32.", "--parent-process-id", "not-a-number")]
        [InlineData("Option '--customer-id' needs a value.", "--customer-id")]
        public void Run_RejectsUnknownOptionsBadValuesAndMissingValues(string message, params string[] extra)
        {
            var args = new[] { "--client-id", "c", "--route-template", "t" };

            var (exitCode, error) = WithStandardError(() => CommandLine.RunAsync(new Athena(), [.. args, .. extra], NullLogger.Instance).Result);

            Assert.Equal(1, exitCode);
            Assert.Contains(message, error);
        }

        private static (int ExitCode, string Error) WithStandardError(Func<int> run)
        {
            var error = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(error);
            try
            {
                return (run(), error.ToString());
            }
            finally
            {
                Console.SetError(standardError);
            }
        }
    }
}
