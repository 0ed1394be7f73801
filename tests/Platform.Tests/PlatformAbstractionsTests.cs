/*
 * Checks that PlatformAbstractions.Current works as a registry behind static facades. After
 * Register, the static ActiveDirectory calls go to the registered implementation, and
 * Implementation returns the same object. The first test saves the current ActiveDirectory and
 * registers it again in finally, because the registry is shared by the whole process.
 * FakeActiveDirectory supports only CreateDirectoryEntry, which records the entry it makes; every
 * other member throws NotSupportedException, so a test that reaches one fails.
 */
using System;
using Obrotro.Fma.Sdk;
using Obrotro.Fma.Sdk.Abstractions;
using Obrotro.Fma.Sdk.DirectoryServices;
using Obrotro.Fma.Sdk.Platform.Abstractions;
using Xunit;

namespace Platform.Tests
{
    public class PlatformAbstractionsTests
    {
        [Fact]
        public void RegisteredImplementationServesTheStaticFacade()
        {
            var platform = PlatformAbstractions.Current;
            var original = platform.ActiveDirectory;
            try
            {
                var directory = new FakeActiveDirectory();
                // Register takes a factory. This lambda returns the same fake on every call, so
                // the entry can be compared by reference.
                platform.Register<IActiveDirectory>(() => directory);

                using (var entry = ActiveDirectory.CreateDirectoryEntry("LDAP://CN=PC1,DC=example,DC=test"))
                {
                    // Assert.Same proves the facade returned the fake's own object, not a wrapper
                    // around it.
                    Assert.Same(directory.Created, entry);
                }

                Assert.Equal("LDAP://CN=PC1,DC=example,DC=test", directory.Created.Path);
                Assert.Same(directory, platform.Implementation<IActiveDirectory>());
            }
            finally
            {
                // Registering the saved implementation again leaves later tests with whatever was
                // registered before this test.
                platform.Register<IActiveDirectory>(() => original);
            }
        }

        [Fact]
        public void UnregisteredTypeHasNoImplementation()
        {
            // Implementation throws InvalidOperationException for a type that was never
            // registered, and Register rejects a null factory with ArgumentNullException.
            Assert.Throws<InvalidOperationException>(() => PlatformAbstractions.Current.Implementation<IDisposable>());
            Assert.Throws<ArgumentNullException>(() => PlatformAbstractions.Current.Register<IDisposable>(null));
        }

        private sealed class FakeActiveDirectory : IActiveDirectory
        {
            public FakeEntry Created { get; private set; }

            /// <summary>
            /// Keeps the last entry created so the test can check which path reached it.
            /// </summary>
            public IDirectoryEntry CreateDirectoryEntry(string path) => this.Created = new FakeEntry { Path = path };

            public IDomain GetComputerDomain() => throw new NotSupportedException();
            public IDomain GetCurrentDomain() => throw new NotSupportedException();
            public IDirectorySearcher CreateSearcher(IDirectoryEntry path) => throw new NotSupportedException();
            public bool DirectoryEntryExists(string path) => throw new NotSupportedException();
            public IManagementObject CreateManagementObject(string path) => throw new NotSupportedException();
            public IDirectoryContext CreateDirectoryContext(System.DirectoryServices.ActiveDirectory.DirectoryContextType contextType, string name) => throw new NotSupportedException();
            public IDomain GetDomain(IDirectoryContext context) => throw new NotSupportedException();
        }

        private sealed class FakeEntry : IDirectoryEntry
        {
            /// <summary>
            /// Only Path matters to the test; the other members return defaults, and Dispose does
            /// nothing, so the using block can close the entry.
            /// </summary>
            public Guid Guid => Guid.Empty;
            public IDirectoryEntry Parent => null;
            public string Path { get; set; }
            public IPropertyCollection Properties => null;
            public string Name => null;
            public IDirectoryEntries Children => null;
            public void RefreshCache() { }
            public void RefreshCache(string[] propertyNames) { }
            public void DeleteTree() { }
            public void Close() { }
            public void CommitChanges() { }
            public void Dispose() { }
        }
    }
}
