/*
 * Tests a registry reader over an in-memory registry. RegistryAccess resolves a name first under
 * the policy root, then under the local root, then falls back to the caller's default, and caches
 * the answer according to a per-read setting. Each test seeds a MemoryRegistry with Set, opens an
 * access through Open and then reads or writes. Tests that rely on change notification first wait
 * with AwaitWatchers for the expected number of watchers, and then poll with Eventually rather
 * than asserting at once. The last test drives RegistrySettings through a bare subclass to check
 * clamping, conversion and fallback.
 */
using System;
using Microsoft.Win32;
using Obrotro.Fma.Sdk.Registry;
using Xunit;

namespace Platform.Tests
{
    public class RegistryTests
    {
        /// <summary>
        /// Local root where values are seeded; names passed to ReadValue resolve relative to it.
        /// </summary>
        private const string Root = @"Software\Obrotro\Test";
        /// <summary>
        /// Policy root; a value here wins over the same name under Root, as Interval 9 beats 5
        /// below.
        /// </summary>
        private const string PolicyRoot = @"Software\Policies\Obrotro\Test";

        /// <summary>
        /// Initializes the access with both roots before returning it, because an access that is
        /// never initialized yields only defaults and refuses writes. Passing null for policyRoot
        /// gives an access with no policy root, as MissingRootIsWatchedUntilCreated does. Every
        /// test passes false as the third Initialize argument.
        /// </summary>
        private static RegistryAccess Open(MemoryRegistry registry, string root = Root, string policyRoot = PolicyRoot)
        {
            var access = new RegistryAccess(registry, RegistryHive.LocalMachine);
            access.Initialize(root, policyRoot, false);
            return access;
        }

        [Fact]
        public void PolicyValueOverridesLocalValueThenDefault()
        {
            var registry = new MemoryRegistry();
            registry.Set(Root, "Interval", 5);
            registry.Set(Root, "Level", 1);
            registry.Set(Root + @"\Sub", "Name", "local");
            registry.Set(PolicyRoot, "Interval", 9);

            // Surrounding backslashes and spaces of a root path are ignored.
            using (var access = Open(registry, @"\Software\Obrotro\Test\ "))
            {
                // Interval exists under both roots (policy 9, local 5), so the policy value is
                // returned.
                Assert.Equal(9, access.ReadValue("Interval", RegistryAccessCacheSetting.None));
                Assert.Equal(1, access.ReadValue("Level", RegistryAccessCacheSetting.None));
                // A backslash in the name reaches into a subkey of the root.
                Assert.Equal("local", access.ReadValue(@"Sub\Name", RegistryAccessCacheSetting.None));
                Assert.Null(access.ReadValue("Missing", RegistryAccessCacheSetting.None));
                // The same missing name yields null without a default and the given 42 with one.
                Assert.Equal(42, access.ReadValue("Missing", RegistryAccessCacheSetting.None, 42));
            }
        }

        [Fact]
        public void UninitializedAccessGivesDefaultsAndRefusesWrites()
        {
            using (var access = new RegistryAccess(new MemoryRegistry(), RegistryHive.LocalMachine))
            {
                Assert.Equal("d", access.ReadValue("Any", RegistryAccessCacheSetting.None, "d"));
                Assert.Throws<InvalidOperationException>(() => access.WriteValue("Any", 1, RegistryValueKind.DWord));
                // An empty root is rejected like a null one.
                Assert.Throws<ArgumentNullException>(() => access.Initialize("", null, false));
            }
        }

        [Fact]
        public void CacheSettingsDecideWhenChangesAreSeen()
        {
            var registry = new MemoryRegistry();
            registry.Set(Root, "Value", 1);
            // Seeding the policy root makes that key exist, so both roots get a watcher and
            // AwaitWatchers(2) can be met.
            registry.Set(PolicyRoot, "Other", 0);
            using (var access = Open(registry))
            {
                // These first reads fill the read-once cache and the automatic cache with 1.
                Assert.Equal(1, access.ReadValue("Value", RegistryAccessCacheSetting.UpdateOnce));
                Assert.Equal(1, access.ReadValue("Value", RegistryAccessCacheSetting.AutomaticUpdate));

                // AutomaticUpdate watches both roots; a change clears its cache, not the read-once one.
                registry.AwaitWatchers(2);
                // The change is made only after both watchers are registered, so its notification
                // can reach the automatic cache.
                registry.Set(Root, "Value", 2);
                Assert.Equal(2, access.ReadValue("Value", RegistryAccessCacheSetting.None));
                Eventually.True(() => 2.Equals(access.ReadValue("Value", RegistryAccessCacheSetting.AutomaticUpdate)));
                // The read-once cache keeps its first value of 1 after the store holds 2.
                Assert.Equal(1, access.ReadValue("Value", RegistryAccessCacheSetting.UpdateOnce));

                // A write clears the automatic cache at once.
                access.WriteValue("Value", 3, RegistryValueKind.DWord);
                // No Eventually is needed here, because the write clears the cache before
                // returning.
                Assert.Equal(3, access.ReadValue("Value", RegistryAccessCacheSetting.AutomaticUpdate));
            }
        }

        [Fact]
        public void MissingRootIsWatchedUntilCreated()
        {
            var registry = new MemoryRegistry();
            registry.Set(@"Software\Obrotro", "Unrelated", 0);
            // Only Software\Obrotro exists and no policy root is given, so Root is missing and
            // there is a single root to watch.
            using (var access = Open(registry, Root, null))
            {
                Assert.Equal("default", access.ReadValue("Name", RegistryAccessCacheSetting.None, "default"));
                // Writing under a root that does not exist throws instead of creating it.
                Assert.Throws<ArgumentException>(() => access.WriteValue("Name", "x", RegistryValueKind.String));

                // With no policy root, one watcher is expected rather than two.
                registry.AwaitWatchers(1);
                registry.Set(Root, "Name", "created");
                Eventually.True(() => "created".Equals(access.ReadValue("Name", RegistryAccessCacheSetting.None, "default")));
            }
        }

        [Fact]
        public void CreatedRootReplacesCachedDefaults()
        {
            var registry = new MemoryRegistry();
            registry.Set(@"Software\Obrotro", "Unrelated", 0);
            registry.Set(PolicyRoot, "Other", 0);
            using (var access = Open(registry))
            {
                // With the policy root present, a default read while the root is missing is cached.
                Assert.Equal("default", access.ReadValue("Name", RegistryAccessCacheSetting.AutomaticUpdate, "default"));

                registry.AwaitWatchers(2);
                registry.Set(Root, "Name", "created");
                // The default cached while the root was missing is replaced once the created root
                // is seen.
                Eventually.True(() => "created".Equals(access.ReadValue("Name", RegistryAccessCacheSetting.AutomaticUpdate, "default")));
            }
        }

        [Fact]
        public void SettingsClampConvertAndFallBack()
        {
            var registry = new MemoryRegistry();
            registry.Set(Root, "Big", 20);
            registry.Set(Root, "Small", 2);
            registry.Set(Root, "Text", "not a number");
            registry.Set(Root, "Flag", 7);
            using (var access = Open(registry))
            {
                var settings = new TestSettings(access);
                // GetInt takes name, default, minimum and maximum: 20 is above the maximum and
                // becomes 10.
                Assert.Equal(10, settings.GetInt("Big", 0, 5, 10));
                // 2 is below the minimum 5 and is raised to 5.
                Assert.Equal(5, settings.GetInt("Small", 0, 5, 10));
                Assert.Equal(8, settings.GetInt("Missing", 8, 5, 10));
                // A string that does not parse falls back to the default 3; null bounds leave the
                // value unclamped.
                Assert.Equal(3, settings.GetInt("Text", 3, null, null));
                // Any nonzero integer, here 7, reads as true.
                Assert.True(settings.GetBool("Flag", false));
                Assert.Equal("none", settings.GetString("Missing2", "none"));

                settings.SetBool("Flag", false);
                Assert.False(settings.GetBool("Flag", true));
                // SetBool stores false as the integer 0, which GetInt then reads back.
                Assert.Equal(0, settings.GetInt("Flag", 9, null, null));
            }
        }

        /// <summary>
        /// Has only a forwarding constructor, so the tests can call RegistrySettings members over a
        /// plain access.
        /// </summary>
        private sealed class TestSettings : RegistrySettings
        {
            public TestSettings(IRegistryAccess registry) : base(registry) { }
        }
    }
}
