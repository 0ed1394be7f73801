/*
 * Loads the dependencies file: a JSON array of health-check settings whose connection details stay
 * as raw JSON objects. ParseFile finds and reads the file, and ParseJson deserializes the text and
 * checks that every entry has a Type. ResolveSettings then walks each connection object and
 * replaces string values prefixed with Settings: by whatever the supplied getter returns for the
 * rest of the string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities
{
    /// <summary>
    /// A parser for loading settings from the dependencies json file. Settings values can be specified directly, or by
    /// replacing json string values with 'Settings:settingKey' (resolved through the provided settings getter).
    /// </summary>
    public static class DependenciesFileParser
    {
        private const string DefaultFileName = "dependencies.json";
        private const string SettingsPrefix = "Settings:";

        public static DependenciesConfiguration ParseFile(string directory = null, string fileName = null, Func<string, string> settingsGetter = null)
        {
            if (string.IsNullOrWhiteSpace(directory))
            {
                // With no directory given, the file is looked for next to the executing assembly.
                directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = DefaultFileName;
            }

            var dependenciesFilePath = Path.Combine(directory, fileName);

            if (!File.Exists(dependenciesFilePath))
            {
                // A missing file fails here, before any parsing.
                throw new FileNotFoundException("The provided dependencies json file does not exist.", dependenciesFilePath);
            }

            using (var sr = new StreamReader(dependenciesFilePath))
            {
                return ParseJson(sr.ReadToEnd(), settingsGetter);
            }
        }

        // valueConverter is optional, attempting to fetch a setting without a valueConverter will throw an ArgumentException.
        internal static DependenciesConfiguration ParseJson(string json, Func<string, string> valueConverter = null)
        {
            try
            {
                var settings = JsonConvert.DeserializeObject<List<HealthCheckSettings<JObject>>>(json);

                // The JSON literal null deserializes to a null list, which is rejected here.
                if (settings == null)
                {
                    throw new InvalidDataException("The provided Json file must be a Json Array of HealthCheckSettings.");
                }

                // Entries without a Type are rejected because the builder extensions select
                // checkers by Type.
                if (settings.Any(s => string.IsNullOrWhiteSpace(s.Type)))
                {
                    throw new InvalidDataException("One or more HealthCheckSettings do not contain expected \'Type\' property.");
                }

                foreach (var connectionSettings in settings.Select(s => s.ConnectionSettings))
                {
                    // Resolves placeholders in place, so the returned settings already hold the
                    // substituted values.
                    ResolveSettings(connectionSettings, valueConverter);
                }

                return new DependenciesConfiguration { Settings = settings };
            }
            catch (JsonSerializationException)
            {
                throw new InvalidDataException("The provided Json file must be a Json Array of HealthCheckSettings.");
            }
        }

        private static void ResolveSettings(JObject jObject, Func<string, string> settingsGetter)
        {
            foreach (var jProperty in jObject.Properties())
            {
                var subObject = jProperty.Value as JObject;

                if (subObject != null)
                {
                    // Nested objects are resolved recursively, at any depth.
                    ResolveSettings(subObject, settingsGetter);
                    continue;
                }
                else if (jProperty.Value.Type == JTokenType.String)
                {
                    var s = jProperty.Value.ToString();

                    if (s.StartsWith(SettingsPrefix))
                    {
                        if (settingsGetter == null)
                        {
                            throw new ArgumentException("A field with settings prefix found, service must provide a value converter");
                        }
                        // For example, the value "Settings:ApiUri" becomes
                        // settingsGetter("ApiUri"). Strings without the prefix are left unchanged.
                        jObject[jProperty.Name] = settingsGetter(s.Remove(0, SettingsPrefix.Length));
                    }
                }
                else if (jProperty.Value.Type == JTokenType.Array)
                {
                    // Only objects inside arrays are walked. Plain strings directly in an array
                    // are not resolved.
                    foreach (var jToken in jProperty.Value)
                    {
                        if (jToken is JObject entryObject)
                        {
                            ResolveSettings(entryObject, settingsGetter);
                        }
                    }
                }
            }
        }
    }
}
