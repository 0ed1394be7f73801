/*
 * Keeps the authentication profiles of one named store, some only in a case-insensitive in-memory
 * dictionary and the rest in a JSON file under local application data. NewProfile, GetProfile,
 * GetProfiles, RemoveProfile and Dispose run under one lock. Those that touch saved profiles
 * reread the whole file through Load and, when they change it, rewrite the whole list through
 * Save, so no copy of the file is kept between calls. Save protects marked string properties in
 * each profile's ToJson output, and Load undoes that while deserializing through a contract
 * resolver whose value provider unprotects them. In-memory profiles are consulted before saved
 * ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.AspNetCore.DataProtection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Utils.Serialization;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    /// <summary>
    /// The local profile store: one JSON file per store (&lt;LocalApplicationData&gt;/Obrotro/AuthenticationProfiles/&lt;name&gt;.json)
    /// holding the saved profiles, each written with its ToJson() and read back through <see cref="ProfilesConverter"/>.
    /// Properties marked [JsonEncrypt] are written protected; an encrypted store also protects the whole file.
    /// Profiles marked InMemoryOnly are kept in memory and never written.
    /// </summary>
    public sealed class LocalAuthenticationProfileStore : IAuthenticationProfileStore
    {
        /// <summary>
        /// Guards the dictionary and each load-modify-save sequence; the lock belongs to this
        /// instance, so it orders only calls made on this object.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Keyed by ProfileName with the same case-insensitive comparison as NameIs, so "Dev" and
        /// "dev" name one profile both here and in the file.
        /// </summary>
        private readonly Dictionary<string, IAuthenticationProfile> _inMemoryProfiles = new Dictionary<string, IAuthenticationProfile>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// One protector, whose purpose is this type's full name, serves both the per-property
        /// layer and the whole-file layer; its output can be unprotected only with the same
        /// purpose, application name and key ring.
        /// </summary>
        private readonly IDataProtector _protector;

        public LocalAuthenticationProfileStore(string name, bool isEncrypted)
        {
            Name = name;
            IsEncrypted = isEncrypted;
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro", "AuthenticationProfiles");
            // For example, name "work" gives .../Obrotro/AuthenticationProfiles/work.json; Save
            // creates the file's folder when it first writes.
            Location = Path.Combine(folder, name + ".json");
            // Keys live beside the store; on Windows they are themselves protected with DPAPI.
            _protector = DataProtectionProvider.Create(new DirectoryInfo(Path.Combine(folder, "keys")), builder =>
            {
                builder.SetApplicationName("Obrotro.Xaxd.Authentication.Profiles");
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    builder.ProtectKeysWithDpapi();
                }
            }).CreateProtector(typeof(LocalAuthenticationProfileStore).FullName);
        }

        public string Name { get; }

        public bool IsEncrypted { get; }

        public string Location { get; }

        public void NewProfile(IAuthenticationProfile profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException(nameof(profile));
            }

            // Set before any early return, so an in-memory profile also carries this store's name.
            profile.StoreName = Name;
            lock (_lock)
            {
                // A new profile replaces any profile of the same name.
                _inMemoryProfiles.Remove(profile.ProfileName);
                var saved = Load();
                var removed = saved.RemoveAll(p => NameIs(p, profile.ProfileName));
                // An in-memory profile still removes a saved copy of the same name: if the file
                // held none (removed is 0) nothing is written; otherwise the file is rewritten
                // without it.
                if (profile.InMemoryOnly)
                {
                    _inMemoryProfiles[profile.ProfileName] = profile;
                    if (removed == 0)
                    {
                        return;
                    }
                }
                else
                {
                    saved.Add(profile);
                }
                Save(saved);
            }
        }

        public IAuthenticationProfile GetProfile(string profileName)
        {
            lock (_lock)
            {
                // In-memory profiles win; otherwise the file is reread and the first
                // case-insensitive name match, or null, is returned.
                return _inMemoryProfiles.TryGetValue(profileName, out var profile)
                    ? profile
                    : Load().FirstOrDefault(p => NameIs(p, profileName));
            }
        }

        public IList<IAuthenticationProfileBase> GetProfiles()
        {
            lock (_lock)
            {
                // In-memory profiles come first, then saved ones in file order.
                return _inMemoryProfiles.Values.Concat(Load()).Cast<IAuthenticationProfileBase>().ToList();
            }
        }

        public IAuthenticationProfile RemoveProfile(string profileName)
        {
            lock (_lock)
            {
                // An in-memory hit returns without touching the file, which NewProfile keeps free
                // of a same-named copy.
                if (_inMemoryProfiles.TryGetValue(profileName, out var profile))
                {
                    _inMemoryProfiles.Remove(profileName);
                    return profile;
                }

                var saved = Load();
                profile = saved.FirstOrDefault(p => NameIs(p, profileName));
                // No match returns null and leaves the file unwritten.
                if (profile != null)
                {
                    saved.Remove(profile);
                    Save(saved);
                }
                return profile;
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                // Only in-memory profiles are dropped; the saved file remains.
                _inMemoryProfiles.Clear();
            }
        }

        private static bool NameIs(IAuthenticationProfileBase profile, string profileName)
        {
            return string.Equals(profile.ProfileName, profileName, StringComparison.OrdinalIgnoreCase);
        }

        private List<IAuthenticationProfile> Load()
        {
            // No file yet means no saved profiles; the first Save creates it.
            if (!File.Exists(Location))
            {
                return new List<IAuthenticationProfile>();
            }

            var text = File.ReadAllText(Location);
            if (IsEncrypted)
            {
                // In an encrypted store the file holds the protected form of the whole JSON array,
                // so it is unprotected before parsing.
                text = _protector.Unprotect(text);
            }

            var settings = new JsonSerializerSettings();
            // The resolver is handed to ProfilesConverter so marked properties are unprotected as
            // each profile is populated.
            settings.Converters.Add(new ProfilesConverter(new JsonEncryptContractResolver(_protector), null));
            // A file holding just null deserializes to null and is treated as an empty list.
            var profiles = JsonConvert.DeserializeObject<List<IAuthenticationProfile>>(text, settings) ?? new List<IAuthenticationProfile>();
            // Types the converter does not read come back as null and are dropped.
            profiles.RemoveAll(p => p == null);
            foreach (var profile in profiles)
            {
                // StoreName is not read from the file but set from this store.
                profile.StoreName = Name;
            }
            return profiles;
        }

        private void Save(IEnumerable<IAuthenticationProfile> profiles)
        {
            var array = new JArray();
            foreach (var profile in profiles)
            {
                var json = JObject.Parse(profile.ToJson());
                foreach (var property in EncryptedProperties(profile.GetType()))
                {
                    // Only string values are protected; a null or absent property is left as is,
                    // matching SetValue, which passes null through.
                    if (json[property.Name]?.Type == JTokenType.String)
                    {
                        json[property.Name] = _protector.Protect((string)json[property.Name]);
                    }
                }
                array.Add(json);
            }

            var text = array.ToString(Formatting.Indented);
            if (IsEncrypted)
            {
                // This wraps the already property-protected JSON, so marked values are protected
                // twice and Load unwraps them in reverse order.
                text = _protector.Protect(text);
            }

            Directory.CreateDirectory(Path.GetDirectoryName(Location));
            File.WriteAllText(Location, text);
        }

        private static IEnumerable<PropertyInfo> EncryptedProperties(Type type)
        {
            // CreateProperty applies the same test when reading, so a property matched by one test
            // and not the other would be read back in the wrong form.
            return type.GetProperties().Where(p => p.PropertyType == typeof(string) && p.IsDefined(typeof(JsonEncryptAttribute), true));
        }

        /// <summary>
        /// Unprotects [JsonEncrypt] string properties as they are read.
        /// </summary>
        private sealed class JsonEncryptContractResolver : DefaultContractResolver
        {
            private readonly IDataProtector _protector;

            public JsonEncryptContractResolver(IDataProtector protector)
            {
                _protector = protector;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (property.PropertyType == typeof(string) && member.IsDefined(typeof(JsonEncryptAttribute), true))
                {
                    property.ValueProvider = new UnprotectingValueProvider(property.ValueProvider, _protector);
                }
                return property;
            }
        }

        private sealed class UnprotectingValueProvider : IValueProvider
        {
            private readonly IValueProvider _inner;
            private readonly IDataProtector _protector;

            public UnprotectingValueProvider(IValueProvider inner, IDataProtector protector)
            {
                _inner = inner;
                _protector = protector;
            }

            public void SetValue(object target, object value)
            {
                // Any non-null value must be text this protector produced, or Unprotect throws.
                // GetValue passes through unchanged because Save protects values itself after
                // ToJson.
                _inner.SetValue(target, value == null ? null : _protector.Unprotect((string)value));
            }

            public object GetValue(object target)
            {
                return _inner.GetValue(target);
            }
        }
    }
}
