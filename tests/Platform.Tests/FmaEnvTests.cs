/*
 * Checks how FmaEnv decides between cloud, on-premises and cloud-connector modes from three
 * environment variables. When IsCloud is unset, it also looks for a marker attribute on a loaded
 * assembly. FmaEnv keeps its answers in static fields, so each test starts and ends by clearing
 * them through reflection, and Dispose also removes the variables so no setting leaks into the
 * next test. Variables are always set before FmaEnv or FmaEnvironmentService is read, since an
 * earlier read would cache the old answer.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using Obrotro.Fma.Sdk.Utilities;
using Xunit;

// FmaEnv caches in statics and reads process-wide environment variables: run tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Platform.Tests
{
    public class FmaEnvTests : IDisposable
    {
        /// <summary>
        /// These are the variables Dispose removes after each test.
        /// </summary>
        private static readonly string[] Variables = { "IsCloud", "IsCvadCloudSdk", "IsCloudConnector" };

        /// <summary>
        /// xUnit creates a new instance for every test, so this constructor clears the caches
        /// before each one.
        /// </summary>
        public FmaEnvTests() => Reset();

        public void Dispose()
        {
            foreach (var name in Variables)
            {
                // Setting a variable to null deletes it from the process environment.
                Environment.SetEnvironmentVariable(name, null);
            }

            Reset();
        }

        /// <summary>Drops FmaEnv's cached answers so the next read detects again.</summary>
        private static void Reset()
        {
            foreach (var field in new[] { "_isCloud", "_isRunningOnCloudConnector", "_isCvadCloudSdk" })
            {
                // The names must match FmaEnv's private static fields: if one is missing, GetField
                // returns null and the SetValue call throws. Setting a field to null is what makes
                // the next read detect again.
                typeof(FmaEnv).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        [Fact]
        public void OnPremisesWhenEnvironmentSaysNotCloud()
        {
            Environment.SetEnvironmentVariable("IsCloud", "false");
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", "false");
            Environment.SetEnvironmentVariable("IsCloudConnector", "false");

            var service = new FmaEnvironmentService();
            Assert.True(FmaEnv.IsOnPrem);
            Assert.False(FmaEnv.IsCloud);
            // FmaEnvironmentService gives the same answer as FmaEnv: an on-premises controller,
            // not a cloud one.
            Assert.True(service.IsOnPremDdc);
            Assert.False(service.IsCloudDdc);
        }

        /// <summary>
        /// Either variable being true makes the process cloud. "yes" also counts as true, and "0"
        /// in both counts as false.
        /// </summary>
        [Theory]
        [InlineData("true", "false", true)]
        [InlineData("yes", "false", true)]
        [InlineData("false", "true", true)]
        [InlineData("0", "0", false)]
        public void CloudFromIsCloudOrCloudSdkVariable(string isCloud, string isCvadCloudSdk, bool expected)
        {
            Environment.SetEnvironmentVariable("IsCloud", isCloud);
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", isCvadCloudSdk);

            Assert.Equal(expected, FmaEnv.IsCloud);
        }

        [Fact]
        public void DetectionIsCachedUntilReset()
        {
            Environment.SetEnvironmentVariable("IsCloud", "true");
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", "false");
            // This first read caches the answer.
            Assert.True(FmaEnv.IsCloud);

            Environment.SetEnvironmentVariable("IsCloud", "false");
            // IsCloud has been changed to false, but the cached true is still returned because
            // Reset has not run.
            Assert.True(FmaEnv.IsCloud);
        }

        [Fact]
        public void CloudConnectorIsNeitherCloudNorOnPremController()
        {
            Environment.SetEnvironmentVariable("IsCloud", "false");
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", "false");
            Environment.SetEnvironmentVariable("IsCloudConnector", "true");

            var service = new FmaEnvironmentService();
            // With the connector flag on and both cloud flags off, the service reports a connector
            // and neither controller kind, so IsOnPremDdc is not simply the opposite of IsCloud.
            Assert.True(service.IsCloudConnector);
            Assert.False(service.IsOnPremDdc);
            Assert.False(service.IsCloudDdc);
        }

        [Fact]
        public void LoadedCloudBuildAssemblyMakesCloudWhenNoVariableIsSet()
        {
            Environment.SetEnvironmentVariable("IsCvadCloudSdk", "false");
            // With IsCloud unset and no marker loaded yet, the answer is on-premises; Reset then
            // drops that cached false so the next read looks again.
            Assert.False(FmaEnv.IsCloud);
            Reset();

            // Defining a run-only dynamic assembly that carries ObviNexAssemblyAttribute in the
            // current domain is enough for FmaEnv to see the marker. The attribute type is
            // declared at the end of this file.
            AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("CloudBuildMarked"), AssemblyBuilderAccess.Run,
                new[] { new CustomAttributeBuilder(typeof(Obrotro.Xaxd.Build.ObviNexAssemblyAttribute).GetConstructor(Type.EmptyTypes), new object[0]) });
            Assert.True(FmaEnv.IsCloud);

            // The environment variable wins over the marker.
            Reset();
            Environment.SetEnvironmentVariable("IsCloud", "false");
            Assert.False(FmaEnv.IsCloud);
        }
    }
}

namespace Obrotro.Xaxd.Build
{
    /// <summary>The marker FmaEnv looks for on loaded assemblies (its own copy lives in 002).</summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ObviNexAssemblyAttribute : Attribute
    {
    }
}
