/*
 * These tests save profiles to the file-backed "local" store returned by
 * AuthenticationProfileManager, then read that file both as raw text and through a second store
 * instance. The raw text shows which fields are written and which are kept out. The static
 * constructor points XDG_DATA_HOME at a new temporary folder before any test in the class runs, so
 * the store file lands there and not in the user's data folder.
 */
using System;
using System.IO;
using System.Linq;
using Obrotro.Evretor.Authentication.Profiles;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Xunit;

namespace Auth.Tests
{
    public class ProfileStoreTests
    {
        static ProfileStoreTests()
        {
            // The local store lives under LocalApplicationData, which follows XDG_DATA_HOME on Linux.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "auth-tests-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void ProfileSavedToLocalStoreIsReadBackWithSecretsProtected()
        {
            var store = AuthenticationProfileManager.Instance.GetStore("local");
            store.NewProfile(new ObviNexAuthenticationProfile
            {
                ProfileName = "prod",
                ProfileType = ObviNexProfileType.CloudServiceKey,
                CustomerId = "cust1",
                ApiKey = "api-id",
                SecretKey = "secret-key-123",
                ServiceKey = "service-key-456",
                ServiceName = "svc",
                RouteTemplate = "https://127.0.0.1/[service]"
            });
            store.NewProfile(new BearerTokenAuthenticationProfile { ProfileName = "memory", BearerToken = "tok", InMemoryOnly = true });

            // The file holds the customer id as plain text. The secret key and service key never
            // appear as written. The InMemoryOnly profile's name is not in the file at all.
            var file = File.ReadAllText(store.Location);
            Assert.Contains("cust1", file);
            Assert.DoesNotContain("secret-key-123", file);
            Assert.DoesNotContain("service-key-456", file);
            Assert.DoesNotContain("memory", file);

            // A new store over the same file reads the profile back through the converter.
            using var reopened = new LocalAuthenticationProfileStore("local", false);
            // The lookup for "PROD" finds the profile saved as "prod", so profile names match
            // regardless of case.
            var profile = Assert.IsType<ObviNexAuthenticationProfile>(reopened.GetProfile("PROD"));
            Assert.Equal(ObviNexProfileType.CloudServiceKey, profile.ProfileType);
            Assert.Equal("secret-key-123", profile.SecretKey);
            Assert.Equal("service-key-456", profile.ServiceKey);
            Assert.Equal("api-id", profile.ApiKey);
            Assert.Equal("local", profile.StoreName);
            // Only "prod" is listed, because the in-memory profile was never written to the file
            // the new store reads.
            Assert.Equal(new[] { "prod" }, reopened.GetProfiles().Select(p => p.ProfileName));

            // Removal writes through to the file: neither this store nor a freshly opened one
            // finds "prod". The in-memory profile stays in the original store.
            Assert.IsType<ObviNexAuthenticationProfile>(store.RemoveProfile("prod"));
            Assert.Null(store.GetProfile("prod"));
            Assert.Null(new LocalAuthenticationProfileStore("local", false).GetProfile("prod"));
            Assert.Equal("tok", ((BearerTokenAuthenticationProfile)store.GetProfile("memory")).BearerToken);
        }

        [Fact]
        public void UnknownStoreThrows()
        {
            Assert.Throws<ProfileStoreNotFoundException>(() => AuthenticationProfileManager.Instance.GetStore("nowhere"));
        }
    }
}
