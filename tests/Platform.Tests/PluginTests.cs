/*
 * Checks how Plugin.Load finds classes that implement IGreeter and carry PluginAttribute, and how
 * LocateDefault picks one of them. HelloGreeter loads normally, BrokenGreeter's constructor
 * throws, and UnmarkedGreeter has no attribute, which covers the loaded, failed and ignored cases.
 * Load returns the plugins it could create. Its out dictionary lists every marked type by name,
 * including types that failed to construct.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Obrotro.Fma.Sdk.Utilities.Plugin;
using Xunit;

namespace Platform.Tests
{
    public interface IGreeter
    {
        string Greet(string name);
    }

    [Plugin("Hello")]
    public class HelloGreeter : IGreeter
    {
        public string Greet(string name) => "Hello " + name;
    }

    [Plugin("Broken")]
    public class BrokenGreeter : IGreeter
    {
        public BrokenGreeter() => throw new InvalidOperationException("cannot start");

        public string Greet(string name) => null;
    }

    public class UnmarkedGreeter : IGreeter
    {
        public string Greet(string name) => null;
    }

    public class PluginTests
    {
        /// <summary>
        /// This file pattern matches only the test assembly, so the greeters declared here are the
        /// only ones found.
        /// </summary>
        private const string ThisAssembly = "Platform.Tests.dll";

        [Fact]
        public void LoadsMarkedImplementationsAndLocatesTheConfiguredOne()
        {
            // A null list of configured names applies no name filter, so both marked types are
            // candidates.
            List<GenericPlugin<IGreeter>> plugins = Plugin.Load<IGreeter, PluginAttribute>(
                key: "NoSuchPluginsLocation", filePattern: ThisAssembly, configuredProviderNames: null, exportedValues: out var found);

            // Every marked class is found; one whose constructor throws is left out of the loaded list.
            Assert.Equal(new[] { "Broken", "Hello" }, found.Keys.OrderBy(k => k));
            Assert.Equal(typeof(BrokenGreeter), found["Broken"]);
            Assert.Equal(new[] { "Hello" }, plugins.Select(p => p.Name));

            // Name lookup ignores case: "hello" finds the plugin named Hello.
            var greeter = Plugin.LocateDefault<GenericPlugin<IGreeter>>(providerName: "hello", available: plugins);
            Assert.Equal("Hello Ann", greeter.Value.Greet("Ann"));
            // An unknown name gives null, while a null name on the next line returns the single
            // loaded plugin.
            Assert.Null(Plugin.LocateDefault("Other", plugins));
            Assert.Same(greeter, Plugin.LocateDefault(null, plugins));
        }

        [Fact]
        public void ConfiguredNamesAndIgnoreListNarrowTheLoad()
        {
            // A configured list that matches no plugin loads nothing, yet the out dictionary still
            // holds both marked types.
            var named = Plugin.Load<IGreeter, PluginAttribute>("NoSuchPluginsLocation", ThisAssembly, new[] { "Other" }, out var found);
            Assert.Empty(named);
            Assert.Equal(2, found.Count);

            string directory = Path.GetDirectoryName(typeof(PluginTests).Assembly.Location);
            // This overload also takes a directory and an ignore list. Other.dll matches no file,
            // so the wildcard still reaches this assembly and loads Hello alone.
            var kept = Plugin.Load<IGreeter, PluginAttribute>("NoSuchPluginsLocation", "Platform.*.dll", new[] { "Other.dll" }, directory, out _);
            Assert.Equal("Hello", Assert.Single(kept).Name);
            // The lower-case ignore pattern still excludes Platform.Tests.dll, so ignore matching
            // ignores case, and then not even the out dictionary has entries.
            var ignored = Plugin.Load<IGreeter, PluginAttribute>("NoSuchPluginsLocation", "Platform.*.dll", new[] { "platform.tests.*" }, directory, out var none);
            Assert.Empty(ignored);
            Assert.Empty(none);
        }
    }
}
