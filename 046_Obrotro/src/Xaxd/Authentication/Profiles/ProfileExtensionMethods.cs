/*
 * Turns authentication settings from an IConfiguration section, a Windows registry key or a
 * settings string into an IAuthenticationProfile. Each GetAuthenticationProfile overload first
 * settles on an AuthenticationProfileType: from the "Authentication:Type" setting, the
 * "AuthenticationType" registry value, or a prefix on the string, falling back to None. It then
 * calls the builder held for that type in the matching table (FromConfigSection, FromRegistry or
 * FromString). The generic overloads call those and cast the result with as. The parameterless
 * GetObviNexProfile reads a settings string from an environment variable, and only when that is
 * empty falls back to a fixed registry key on Windows.
 */
using System;
using Obrotro.Xaxd.Authentication.Interfaces;

// ReSharper disable InconsistentNaming

namespace Obrotro.Xaxd.Authentication.Profiles
{

    /// <summary>
    ///     Extension methods for Authentication Profiles
    /// </summary>
    public static class ProfileExtensionMethods
    {

        /// <summary>
        ///     Gets an authentication profile of the type specified in the provided configuration section of the settings file.
        /// </summary>
        /// <remarks>
        ///     To acquire the proper profile type this method expects an appSettings section labeled
        ///     <code>"Authentication": { "Type": "xxx" }</code>
        ///     where xxx is one of the supported Authentication Profile Types.
        ///     <para />
        ///     <example>
        ///         { "Authentication": { "Type": "AzureAD" } }
        ///     </example>
        /// </remarks>
        /// <param name="section">The <see cref="Microsoft.Extensions.Configuration.IConfiguration" /> section from which to build the
        ///     underlying <see cref="IAuthenticationProfile" />. </param>
        /// <returns>An instance of a Authentication Profile</returns>
        public static IAuthenticationProfile GetAuthenticationProfile(
            this Microsoft.Extensions.Configuration.IConfiguration section)
        {
            // A null section or a missing key leaves the designation null, which keeps the type at
            // None.
            var profileTypeDesignation = section?.GetSection("Authentication:Type")?.Value;
            var profileType = AuthenticationProfileType.None;
            // Parsing ignores case, so "azuread" selects AzureAD, and text that does not parse
            // leaves None. Enum.TryParse also accepts numeric text, and any parsed value with no
            // entry in FromConfigSection makes the indexer below throw KeyNotFoundException.
            if (!string.IsNullOrEmpty(profileTypeDesignation) && (Enum.TryParse(profileTypeDesignation, true, out AuthenticationProfileType parsedProfileType)))
            {
                profileType = parsedProfileType;
            }
            
            // The builder gets the same section, not the "Authentication" subsection, so builders
            // read full paths such as "Authentication:AzureAd:ClientId". For None this is
            // GetNullProfile, which returns null.
            return FromConfigSection[profileType](section);
        }

        /// <summary>
        ///     Load a profile based on the type
        /// </summary>
        /// <remarks>The configuration key will be named "AuthenticationType" in the registry.
        ///
        /// <para/>
        /// <code> [HKEY_LOCAL_MACHINE\SOFTWARE\Obrotro\Config]
        /// "AuthenticationType"="ObviNex"</code>
        /// </remarks>
        /// <param name="key"><see cref="Microsoft.Win32.RegistryKey"/> of profile to be loaded</param>
        /// <returns><see cref="IAuthenticationProfile"/></returns>
        public static IAuthenticationProfile GetAuthenticationProfile(this Microsoft.Win32.RegistryKey key)
        {
            // A missing value defaults to "ObviNex"; the cast throws if the registry value
            // is not a string.
            var profileTypeDesignation = (string)key?.GetValue("AuthenticationType", "ObviNex");
            var profileType = AuthenticationProfileType.None;
            // Same parsing as the configuration overload: case-insensitive, with None when the
            // text does not parse.
            if (!string.IsNullOrEmpty(profileTypeDesignation) && (Enum.TryParse(profileTypeDesignation, true, out AuthenticationProfileType parsedProfileType)))
            {
                profileType = parsedProfileType;
            }

            // A null key gives a null designation, because the "ObviNex" default is only applied
            // by GetValue on a real key. The type therefore stays None and GetNullProfile returns
            // null.
            return FromRegistry[profileType](key);
        }

        /// <summary>
        ///     Load an AuthenticationProfile
        /// </summary>
        /// <param name="str">Profile settings string, prefixed with the profile designation</param>
        /// <returns>The matching <see cref="IAuthenticationProfile"/></returns>
        public static IAuthenticationProfile GetAuthenticationProfile(this string str)
        {
            // Only two case-insensitive prefixes are recognized: "-CCTrust" selects ObviNex and
            // "-AzureAd" selects AzureAD. Anything else stays None and yields null. str must not
            // be null, since StartsWith is called on it directly.
            var profileType = AuthenticationProfileType.None;
            if (str.StartsWith("-CCTrust", StringComparison.OrdinalIgnoreCase))
            {
                profileType = AuthenticationProfileType.ObviNex;
            }
            else if (str.StartsWith("-AzureAd", StringComparison.OrdinalIgnoreCase))
            {
                profileType = AuthenticationProfileType.AzureAD;
            }

            // The prefix is not stripped, so the whole string goes to the builder. Its
            // comma-separated parser skips any token whose name before '=' it does not know, such
            // as the "-CCTrust" token in "-CCTrust,svckey=abc".
            return FromString[profileType](str);

        }

        /// <summary>
        ///     The profile <see cref="GetAuthenticationProfile(Microsoft.Extensions.Configuration.IConfiguration)"/> builds, as <typeparamref name="T"/> (null when it is another type).
        /// </summary>
        public static T GetAuthenticationProfile<T>(this Microsoft.Extensions.Configuration.IConfiguration section)
            where T : class, IAuthenticationProfile
        {
            return section.GetAuthenticationProfile() as T;
        }

        /// <summary>
        ///     The profile <see cref="GetAuthenticationProfile(Microsoft.Win32.RegistryKey)"/> builds, as <typeparamref name="T"/> (null when it is another type).
        /// </summary>
        public static T GetAuthenticationProfile<T>(this Microsoft.Win32.RegistryKey key)
            where T : class, IAuthenticationProfile
        {
            return key.GetAuthenticationProfile() as T;
        }

        /// <summary>
        ///     The profile <see cref="GetAuthenticationProfile(string)"/> builds, as <typeparamref name="T"/> (null when it is another type).
        /// </summary>
        public static T GetAuthenticationProfile<T>(this string str)
            where T : class, IAuthenticationProfile
        {
            return str.GetAuthenticationProfile() as T;
        }

        /// <summary>
        /// Resolves the machine's default ObviNex profile, first from the environment and then, on
        /// Windows only, from the registry.
        /// </summary>
        public static ObviNexAuthenticationProfile GetObviNexProfile()
        {
            const string environmentVariableName = "OBVINEX_TRUST_SETTINGS";
            var value = Environment.GetEnvironmentVariable(environmentVariableName);
            ObviNexAuthenticationProfile retValue = null;
            // The variable is parsed in the comma-separated key=value format of
            // GetObviNexProfile(string), without prefix routing. That parser always returns a new
            // profile, so retValue is non-null whenever the variable is non-empty.
            if (!string.IsNullOrEmpty(value))
            {
                retValue = GetObviNexProfile(value) as ObviNexAuthenticationProfile;
            }

            // The registry is consulted only when the variable is unset or empty. Off Windows
            // there is no fallback, so an empty variable gives null.
            if (retValue != null || !System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(
                    System.Runtime.InteropServices.OSPlatform.Windows))
            {
                return retValue;
            }

            // The key is opened read-only and disposed after reading. A missing key yields null
            // rather than a profile with every field null.
            using (var configKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obrotro\Config", false))
            {
                return configKey != null ? GetObviNexProfile(configKey) as ObviNexAuthenticationProfile : null;
            }
        }

        /// <summary>
        ///     Load an AuthenticationProfile from the registry settings of a virtual site
        /// </summary>
        /// <param name="virtualSiteId">The virtualSiteId of the desired profile</param>
        /// <returns>A new ObviNexAuthenticationProfile</returns>
        public static ObviNexAuthenticationProfile GetObviNexProfileForVS(string virtualSiteId)
        {
            // Off Windows no virtual-site settings can be read, so the result is null.
            if (!System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform
                    .Windows))
            {
                return null;
            }

            // Each virtual site has its own subkey named by virtualSiteId under
            // MultipleVirtualSites. Its values are read like the main Config key, including the
            // Identity\Cws fallback for the route template.
            using (var siteKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                       @"SOFTWARE\Obrotro\Config\MultipleVirtualSites\" + virtualSiteId, false))
            {
                return siteKey != null ? GetObviNexProfile(siteKey) as ObviNexAuthenticationProfile : null;
            }
        }

        /// <summary>
        /// Reading of the section is left to the ObviNexAuthenticationProfile constructor.
        /// </summary>
        public static IAuthenticationProfile GetObviNexProfile(this Microsoft.Extensions.Configuration.IConfiguration section)
        {
            return new ObviNexAuthenticationProfile(section);
        }

        /// <summary>
        /// A null key leaves every value null except the route template, which can still come from
        /// the machine-wide Identity\Cws key. Each value is cast to string, so a value stored as a
        /// non-string type throws InvalidCastException.
        /// </summary>
        public static IAuthenticationProfile GetObviNexProfile(this Microsoft.Win32.RegistryKey key)
        {
            string serviceKey = null;
            string serviceName = null;
            string instanceId = null;
            string customerId = null;
            string routeTemplate = null;
            if (key != null)
            {
                // PrivateKey wins over ServiceKey. When both are absent, the default makes
                // serviceKey an empty string rather than null.
                serviceKey = (string) key?.GetValue("PrivateKey") ??
                             (string) key?.GetValue("ServiceKey", string.Empty);
                serviceName = (string) key?.GetValue("ServiceName");
                instanceId = (string) key?.GetValue("InstanceId");
                // TenantId wins over CustomerId, and RoutingTemplateUri wins over RoutingTemplate.
                // Absent values stay null.
                customerId = (string) key?.GetValue("TenantId") ?? (string) key?.GetValue("CustomerId");
                routeTemplate = (string)key?.GetValue("RoutingTemplateUri") ?? (string)key?.GetValue("RoutingTemplate");
            }

            // Only an empty or missing route template on the given key falls back to the shared
            // Identity\Cws key, again preferring RoutingTemplateUri.
            if (string.IsNullOrEmpty(routeTemplate))
            {
                using (var routerKey =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obrotro\Identity\Cws", false))
                {
                    if (routerKey != null)
                    {
                        routeTemplate = (string) routerKey.GetValue("RoutingTemplateUri") ?? (string) routerKey?.GetValue("RoutingTemplate");
                        // Strip off customer route also
                        if (!string.IsNullOrEmpty(routeTemplate))
                        {
                            var index = routeTemplate.IndexOf("/[customer]", StringComparison.OrdinalIgnoreCase);
                            // A match at index 0 or 1 is left in place, so a template of just
                            // "/[customer]" is kept unchanged.
                            if (index > 1)
                            {
                                routeTemplate = routeTemplate.Substring(0, index);
                            }
                        }
                    }
                }
            }

            // Every profile built here is a CloudServiceKey profile marked in-memory only.
            return new ObviNexAuthenticationProfile
            {
                ServiceKey = serviceKey,
                ServiceName = serviceName,
                InstanceId = instanceId,
                CustomerId = customerId,
                ProfileType = ObviNexProfileType.CloudServiceKey,
                RouteTemplate = routeTemplate,
                InMemoryOnly = true
            };
        }

        /// <summary>
        ///     Load an AuthenticationProfile from the supplied string
        /// </summary>
        /// <param name="str">Comma separated list of key=value settings</param>
        /// <returns>A new ObviNexAuthenticationProfile</returns>
        public static IAuthenticationProfile GetObviNexProfile(this string str)
        {
            // Empty input throws ArgumentNullException just as null input does.
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException(nameof(str));
            }

            var secret = new System.Text.StringBuilder();
            string instanceId = null;
            string customerId = null;
            string serviceName = null;
            string routeTemplate = null;
            // Empty entries from doubled or trailing commas are dropped. A value cannot itself
            // contain a comma, since the comma would cut it into a separate token.
            var split = str.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in split)
            {
                var strSplit = s.Split(new[] {'='});
                if (strSplit[0].Equals("svckey", StringComparison.OrdinalIgnoreCase))
                {
                    // Repeated svckey tokens append to the same builder, so their values
                    // concatenate.
                    secret.Append(strSplit[1]);
                    // Splitting on '=' keeps empty parts, and each one adds back an "=". For
                    // example, "svckey=abc==" splits into "svckey", "abc", "", "", which rebuilds
                    // as "abc==".
                    for (var i = 2; i < strSplit.Length; i++)
                    {
                        secret.Append(strSplit[i].Length == 0 ? "=" : strSplit[i]);
                    }
                }
                else if (strSplit[0].Equals("svcname", StringComparison.OrdinalIgnoreCase))
                {
                    // svcname keeps only the text between the first and second '=', and an empty
                    // value stays an empty string. A later svcname token replaces an earlier one.
                    serviceName = strSplit[1];
                }
                else if (strSplit[0].Equals("instance", StringComparison.OrdinalIgnoreCase) &&
                         strSplit.Length == 2)
                {
                    instanceId = !string.IsNullOrEmpty(strSplit[1]) ? strSplit[1] : null;
                }
                else if (strSplit[0].Equals("customer", StringComparison.OrdinalIgnoreCase) && strSplit.Length == 2)
                {
                    customerId = !string.IsNullOrEmpty(strSplit[1]) ? strSplit[1] : null;
                }
                else if (strSplit[0].Equals("routing_template", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the text between the first and second '=' is kept, and then the
                    // "/[customer]" tail is cut exactly as in the registry builder.
                    routeTemplate = strSplit[1];
                    // Strip off customer route also
                    if (!string.IsNullOrEmpty(routeTemplate))
                    {
                        var index = routeTemplate.IndexOf("/[customer]", StringComparison.OrdinalIgnoreCase);
                        if (index > 1)
                        {
                            routeTemplate = routeTemplate.Substring(0, index);
                        }
                    }
                }
            }

            // With no svckey token the service key is an empty string, not null.
            return new ObviNexAuthenticationProfile
            {
                ServiceKey = secret.ToString(),
                ServiceName = serviceName,
                InstanceId = instanceId,
                CustomerId = customerId,
                ProfileType = ObviNexProfileType.CloudServiceKey,
                RouteTemplate = routeTemplate,
                InMemoryOnly = true
            };
        }

        /// <summary>
        /// Reads full "Authentication:AzureAd:..." paths from the section passed in. A null section
        /// leaves every field null.
        /// </summary>
        public static IAuthenticationProfile GetAzureAdProfile(
            this Microsoft.Extensions.Configuration.IConfiguration section)
        {

            var retVal = new AzureAdAuthenticationProfile
            {
                ClientId = section?.GetSection("Authentication:AzureAd:ClientId")?.Value,
                ClientSecret = section?.GetSection("Authentication:AzureAd:ClientSecret")?.Value,
                DirectoryId = section?.GetSection("Authentication:AzureAd:DirectoryId")?.Value,
                ResourceId = section?.GetSection("Authentication:AzureAd:ResourceId")?.Value,
                InMemoryOnly = true
            };
            // An unset CallbackUri leaves the property at its default. A set value must be an
            // absolute URI, since new Uri throws UriFormatException otherwise.
            var callbackString = section?.GetSection("Authentication:AzureAd:CallbackUri")?.Value ?? string.Empty;
            if (!string.IsNullOrEmpty(callbackString))
            { // Not a lot we can do if this is not set
                retVal.CallbackUri = new Uri(callbackString);
            }

            return retVal;
        }

        /// <summary>
        /// Registry value names match the configuration key names. A null key leaves every field
        /// null, and a non-string value throws InvalidCastException on the cast.
        /// </summary>
        public static IAuthenticationProfile GetAzureAdProfile(this Microsoft.Win32.RegistryKey key)
        {
            var retVal = new AzureAdAuthenticationProfile
            {
                ClientId = (string) key?.GetValue("ClientId"),
                ClientSecret = (string) key?.GetValue("ClientSecret"),
                DirectoryId = (string) key?.GetValue("DirectoryId"),
                ResourceId = (string) key?.GetValue("ResourceId"),
                InMemoryOnly = true
            };
            var callbackString = (string) key?.GetValue("CallbackUri") ?? string.Empty;
            if (!string.IsNullOrEmpty(callbackString))
            {
                retVal.CallbackUri = new Uri(callbackString);
            }

            return retVal;
        }

        /// <summary>
        /// Uses the same comma-separated key=value format as GetObviNexProfile(string), with Azure
        /// AD setting names.
        /// </summary>
        public static IAuthenticationProfile GetAzureAdProfile(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentNullException(nameof(str));
            }

            var secret = new System.Text.StringBuilder();
            string clientId = null;
            string directoryId = null;
            string resourceId = null;
            string callbackUri = null;
            var split = str.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in split)
            {
                var strSplit = s.Split(new[] {'='});
                if (strSplit[0].Equals("client_secret", StringComparison.OrdinalIgnoreCase))
                {
                    // client_secret is rebuilt with the same '=' padding rule as svckey, and
                    // repeated tokens concatenate.
                    secret.Append(strSplit[1]);
                    for (var i = 2; i < strSplit.Length; i++)
                    {
                        secret.Append(strSplit[i].Length == 0 ? "=" : strSplit[i]);
                    }
                }
                else if (strSplit[0].Equals("client_id", StringComparison.OrdinalIgnoreCase))
                {
                    // client_id is accepted with any number of '=', but only the text after the
                    // first one is kept; an empty value becomes null.
                    clientId = !string.IsNullOrEmpty(strSplit[1]) ? strSplit[1] : null;
                }
                else if (strSplit[0].Equals("directory_id", StringComparison.OrdinalIgnoreCase) &&
                         strSplit.Length == 2)
                {
                    // directory_id and resource_id need exactly one '='; tokens with those names
                    // and any other shape are ignored.
                    directoryId = !string.IsNullOrEmpty(strSplit[1]) ? strSplit[1] : null;
                }
                else if (strSplit[0].Equals("resource_id", StringComparison.OrdinalIgnoreCase) &&
                         strSplit.Length == 2)
                {
                    resourceId = !string.IsNullOrEmpty(strSplit[1]) ? strSplit[1] : null;
                }
                else if (strSplit[0].Equals("callback_uri", StringComparison.OrdinalIgnoreCase))
                {
                    // The text is turned into a Uri only after the loop, so an invalid value
                    // throws there, not while parsing.
                    callbackUri = !string.IsNullOrEmpty(strSplit[1]) ? strSplit[1] : null;
                }
            }

            var retVal = new AzureAdAuthenticationProfile
            {
                ClientId = clientId,
                ClientSecret = secret.ToString(),
                DirectoryId = directoryId,
                ResourceId = resourceId,
                InMemoryOnly = true
            };

            if (!string.IsNullOrEmpty(callbackUri))
            {
                retVal.CallbackUri = new Uri(callbackUri);
            }

            return retVal;
        }

        /// <summary>
        /// This is the builder for None in all three tables. The input is ignored and the result is
        /// null, so GetAuthenticationProfile returns null for an unresolved type.
        /// </summary>
        public static IAuthenticationProfile GetNullProfile(this string str)
        {
            return null;
        }

        // ReSharper disable once UnusedParameter.Global
        public static IAuthenticationProfile GetNullProfile(this Microsoft.Win32.RegistryKey key)
        {
            return null;
        }

        // ReSharper disable once UnusedParameter.Global
        public static IAuthenticationProfile GetNullProfile(this Microsoft.Extensions.Configuration.IConfiguration section)
        {
            return null;
        }

        // ReSharper disable once UnusedParameter.Global
        public static IAuthenticationProfile GetWindowsProfile(this string str)
        {
            // Windows profiles carry no settings of their own, so all three overloads ignore their
            // input.
            return new WindowsUserAuthenticationProfile { InMemoryOnly = true };
        }

        // ReSharper disable once UnusedParameter.Global
        public static IAuthenticationProfile GetWindowsProfile(this Microsoft.Win32.RegistryKey key)
        {
            return new WindowsUserAuthenticationProfile {InMemoryOnly = true};
        }

        // ReSharper disable once UnusedParameter.Global
        public static IAuthenticationProfile GetWindowsProfile(this Microsoft.Extensions.Configuration.IConfiguration section)
        {
            return new WindowsUserAuthenticationProfile {InMemoryOnly = true};
        }

        /// <summary>
        /// The constructor reads "Authentication:StaticToken" from this same section.
        /// </summary>
        public static IAuthenticationProfile GetStaticTokenProfile(this Microsoft.Extensions.Configuration.IConfiguration section)
        {
            return new StaticTokenAuthenticationProfile(section);
        }

        public static IAuthenticationProfile GetStaticTokenProfile(this Microsoft.Win32.RegistryKey key)
        {
            return new StaticTokenAuthenticationProfile
            {
                StaticToken = (string) key?.GetValue("StaticToken")
            };
        }

        /// <summary>
        /// The whole string is taken as a single name=value pair, and the name is not checked. The
        /// value is used only when there is exactly one '=', so "token=abc" gives "abc", while
        /// "token=ab=" or a string without '=' gives an empty token. str must not be null.
        /// </summary>
        public static IAuthenticationProfile GetStaticTokenProfile(this string str)
        {
           var tok = string.Empty;
            var split = str.Split(new[] { '=' });
            if (split.Length == 2)
           {
                tok = split[1];
           }

           return new StaticTokenAuthenticationProfile
           {
                StaticToken = tok
           };

        }

        /// <summary>
        /// Reading of the section is left to the BearerTokenAuthenticationProfile constructor.
        /// </summary>
        public static IAuthenticationProfile GetBearerTokenProfile(this Microsoft.Extensions.Configuration.IConfiguration section)
        {
            return new BearerTokenAuthenticationProfile(section);
        }

        /// <summary>
        /// A null key or a missing "BearerToken" value leaves the token null.
        /// </summary>
        public static IAuthenticationProfile GetBearerTokenProfile(this Microsoft.Win32.RegistryKey key)
        {
            return new BearerTokenAuthenticationProfile
            {
                BearerToken = (string) key?.GetValue("BearerToken")
            };
        }

        /// <summary>
        /// Follows the same single name=value rule as GetStaticTokenProfile(string).
        /// </summary>
        public static IAuthenticationProfile GetBearerTokenProfile(this string str)
        {
            var tok = string.Empty;
            var split = str.Split(new[] { '=' });
            if (split.Length == 2)
            {
                tok = split[1];
            }

            return new BearerTokenAuthenticationProfile
            {
                BearerToken = tok
            };
        }

        /// <summary>
        /// The three tables must list the same enum values; Cwc and ObviNex share the same
        /// builder.
        /// </summary>
        private static System.Collections.Generic.IReadOnlyDictionary<AuthenticationProfileType,
                Func<Microsoft.Extensions.Configuration.IConfiguration, IAuthenticationProfile>>
            FromConfigSection { get; } = new System.Collections.Generic.Dictionary<AuthenticationProfileType,
                Func<Microsoft.Extensions.Configuration.IConfiguration, IAuthenticationProfile>>
            {
                {AuthenticationProfileType.AzureAD, GetAzureAdProfile},
                {AuthenticationProfileType.Cwc, GetObviNexProfile},
                {AuthenticationProfileType.ObviNex, GetObviNexProfile},
                {AuthenticationProfileType.Windows, GetWindowsProfile},
                {AuthenticationProfileType.None, GetNullProfile},
                {AuthenticationProfileType.StaticToken, GetStaticTokenProfile},
                {AuthenticationProfileType.Bearer, GetBearerTokenProfile}
            };

        /// <summary>
        /// These are the builders for GetAuthenticationProfile(string). Its prefix logic selects
        /// only ObviNex, AzureAD or None, but the keys mirror the other two tables.
        /// </summary>
        private static System.Collections.Generic.IReadOnlyDictionary<AuthenticationProfileType,
                Func<string, IAuthenticationProfile>>
            FromString { get; } = new System.Collections.Generic.Dictionary<AuthenticationProfileType,
                Func<string, IAuthenticationProfile>>
            {
                {AuthenticationProfileType.AzureAD, GetAzureAdProfile},
                {AuthenticationProfileType.Cwc, GetObviNexProfile},
                {AuthenticationProfileType.ObviNex, GetObviNexProfile},
                {AuthenticationProfileType.Windows, GetWindowsProfile},
                {AuthenticationProfileType.None, GetNullProfile},
                {AuthenticationProfileType.StaticToken, GetStaticTokenProfile},
                {AuthenticationProfileType.Bearer, GetBearerTokenProfile}
            };

        /// <summary>
        /// These are the builders for GetAuthenticationProfile(RegistryKey), keyed by the parsed
        /// "AuthenticationType" value.
        /// </summary>
        private static System.Collections.Generic.IReadOnlyDictionary<AuthenticationProfileType,
                Func<Microsoft.Win32.RegistryKey, IAuthenticationProfile>>
            FromRegistry { get; } = new System.Collections.Generic.Dictionary<AuthenticationProfileType,
                Func<Microsoft.Win32.RegistryKey, IAuthenticationProfile>>
            {
                {AuthenticationProfileType.AzureAD, GetAzureAdProfile},
                {AuthenticationProfileType.Cwc, GetObviNexProfile},
                {AuthenticationProfileType.ObviNex, GetObviNexProfile},
                {AuthenticationProfileType.Windows, GetWindowsProfile},
                {AuthenticationProfileType.None, GetNullProfile},
                {AuthenticationProfileType.StaticToken, GetStaticTokenProfile},
                {AuthenticationProfileType.Bearer, GetBearerTokenProfile}
            };
    }

}
