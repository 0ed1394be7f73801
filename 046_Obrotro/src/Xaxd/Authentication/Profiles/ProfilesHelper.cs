/*
 * Seeds profile stores from a JSON array held as an embedded resource. Every entry is deserialized
 * as an Azure AD profile, and its store is looked up by StoreName through
 * AuthenticationProfileManager.Instance. The entry is passed to NewProfile when the store has no
 * profile of that name, or when AreProfilesSame finds the stored one different. An identical
 * stored profile is left alone.
 */
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using Obrotro.Xaxd.Authentication.Interfaces;
using Newtonsoft.Json;
using System;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    ///     Utility methods to help with Profiles
    /// </summary>
    public static class ProfilesHelper
    {
        /// <summary>
        ///     Import Profiles from an Embedded resource in the supplied Assembly
        /// </summary>
        /// <param name="assembly"><see cref="Assembly"/> to pull the embedded resource from.</param>
        /// <param name="resourceName">Name of the embedded resource to be imported</param>
        public static void ImportProfilesFromEmbeddedResource(this Assembly assembly, string resourceName)
        { 
            if (assembly is null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }

            if (string.IsNullOrEmpty(resourceName))
            {
                throw new ArgumentNullException(nameof(resourceName));
            }

            // A missing resource is reported as an ArgumentException naming the assembly, before
            // any stream is used.
            var stream = assembly.GetManifestResourceStream(resourceName);
            if (stream is null)
            {
                throw new ArgumentException($"Specified resource '{resourceName}' not found in assembly '{assembly.FullName}'", nameof(resourceName));
            }
            using (stream)
            {
                using (var reader = new StreamReader(stream))
                {
                    // The whole resource is read into one string and deserialized with
                    // JsonConvert's default settings, whatever type each entry declares.
                    var profiles = JsonConvert.DeserializeObject<IList<AzureAdAuthenticationProfile>>(reader.ReadToEnd());
                    
                    foreach (var profile in profiles)
                    {
                        var profileStore = AuthenticationProfileManager.Instance.GetStore(profile.StoreName);
                        var storeProfile = profileStore.GetProfile(profile.ProfileName);
                        if (storeProfile == null)
                        {
                            profileStore.NewProfile(profile);
                        }
                        else if (!AreProfilesSame(storeProfile, profile))
                        {
                            profileStore.NewProfile(profile);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Two nulls count as the same, and one null as different. Otherwise names and store names
        /// compare case-insensitively, so "Default" and "default" match, and the types must be
        /// equal. The profile's own Equals has the last word.
        /// </summary>
        private static bool AreProfilesSame(IAuthenticationProfileBase profile1, IAuthenticationProfileBase profile2)
        {
            return (profile1 == null && profile2 == null) ||
                   (profile1 != null && profile2 != null &&
                       profile1.ProfileName.Equals(profile2.ProfileName, StringComparison.OrdinalIgnoreCase) &&
                       profile1.AuthorizationProfileType == profile2.AuthorizationProfileType &&
                       profile1.StoreName.Equals(profile2.StoreName, StringComparison.OrdinalIgnoreCase) &&
                       profile1.Equals(profile2));
        }
    }
}
