using System;
using System.IO;
using Obrotro.Xaxd.Authentication.OutOfProc;
using Obrotro.Xaxd.Cli.Core;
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
            var error = new StringWriter();
            var standardError = Console.Error;
            Console.SetError(error);
            int exitCode;
            try
            {
                var args = new[] { "--client-id", "ps-client", "--route-template", "http://127.0.0.1:5000/[customerid]/[service]" };
                // The entry point the compiler makes for the async Main waits for it and returns its exit code.
                exitCode = (int)typeof(Athena).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetError(standardError);
            }

            Assert.Equal(1, exitCode);
            Assert.Contains("The PipeHandle field is required.", error.ToString());
            Assert.Contains("--pipe-id  The pipe identifier (required)", error.ToString());
        }

        [Fact]
        public void Bind_SetsOptionsByAlias_AndDefaultsForTheRest()
        {
            var athena = new Athena();

            CommandLine.Bind(athena, new[] { "--client-id", "ps-client", "--route-template", "http://127.0.0.1:5000/[service]", "--pipe-id", "1234", "--customer-id", "acme" });

            Assert.Equal(("ps-client", "http://127.0.0.1:5000/[service]", "1234", "acme"), (athena.ClientId, athena.RouteTemplate, athena.PipeHandle, athena.CustomerId));
            Assert.Equal(("https://accounts.cloud.com", "https://ralvevan-powershell/", -1), (athena.AthenaUri, athena.RedirectUri, athena.ParentProcessId));

            CommandLine.Bind(athena, new[] { "--client-id", "c", "--route-template", "t", "--pipe-id", "1", "--parent-process-id", "42", "--athena-uri", "http://127.0.0.1:5001/" });
            Assert.Equal((42, "http://127.0.0.1:5001/"), (athena.ParentProcessId, athena.AthenaUri));
        }

        [Theory]
        [InlineData("--tenant-id", "acme")]
        [InlineData("--parent-process-id", "not-a-number")]
        [InlineData("--customer-id")]
        public void Bind_RejectsUnknownOptionsBadValuesAndMissingValues(params string[] extra)
        {
            var args = new[] { "--client-id", "c", "--route-template", "t", "--pipe-id", "1" };

            Assert.ThrowsAny<ArgumentException>(() => CommandLine.Bind(new Athena(), [.. args, .. extra]));
        }
    }
}
