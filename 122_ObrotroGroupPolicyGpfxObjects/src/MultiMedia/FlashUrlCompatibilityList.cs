/*
 * Models a policy setting that holds URL rules, each a space-separated line of render action, URL
 * pattern and optional instance, and converts rule lists between forms. RegistryToJson parses a
 * NUL-separated string through FlashUrlRuleContract and FlashUrlRuleWrapper into JSON.
 * JsonToRegistry and JsonToTyped turn JSON back into a NUL-joined string or a string collection.
 * The static Validate runs IsValid over each entry. State and Values live in a private property
 * dictionary, and only the constructor sets Values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using Newtonsoft.Json;
using System.Globalization;
using Obrotro.GroupPolicy.GpfxObjects.Resources;

namespace Obrotro.GroupPolicy.GpfxObjects.MultiMedia
{
    [Description("ObrotroGpfxSetting")]
    [DataContract]
    public sealed class FlashUrlCompatibilityList
    {
        private readonly Dictionary<string, object> _properties;

        /// <summary>
        /// Parsed case-insensitively from the first token of a rule; upper-cased, these names are
        /// the keywords that IsValid accepts.
        /// </summary>
        public enum FlashUrlRenderAction
        {
            Client,
            Server,
            Block
        }

        public class FlashUrlRuleContract
        {
            public FlashUrlRuleContract()
            {
            }
            public FlashUrlRuleContract(string value)
            {
                // Splits on single spaces, so "CLIENT a b" sets the pattern to "a" and the
                // instance to "b"; any tokens after the third are ignored.
                string[] params1 = value.Split(' ');
                if (params1.Length >= 2)
                {
                    // With case ignored, "block" parses as Block, and an unknown word such as
                    // "ALLOW" throws ArgumentException.
                    RenderAction = (FlashUrlRenderAction)Enum.Parse(typeof(FlashUrlRenderAction), params1[0], true);
                    UrlPattern = params1[1];

                    if (params1.Length > 2)
                    {
                        FlashInstance = params1[2];
                    }
                }
                else if (params1.Length == 1)
                {
                    RenderAction = FlashUrlRenderAction.Server;
                    UrlPattern = params1[0];
                }
                else
                {
                    throw new InvalidOperationException(Resources.MultiMedia.BadUrlFormat.Replace("_URL_", value));
                }
            }
            public FlashUrlRenderAction RenderAction { get; set; }

            public string UrlPattern { get; set; }

            public string FlashInstance { get; set; }
        }

        public class FlashUrlRuleWrapper
        {
            /// <summary>
            /// Turns RenderAction into its enum name, so the JSON holds "Block" rather than a
            /// number.
            /// </summary>
            public FlashUrlRuleWrapper(FlashUrlRuleContract rule)
            {
                RenderAction = rule.RenderAction.ToString();
                UrlPattern = rule.UrlPattern;
                FlashInstance = rule.FlashInstance;
            }

            public string RenderAction { get; }

            public string UrlPattern { get; }

            public string FlashInstance { get; }
        }

        public static string RegistryToJson(string encoded)
        {
            // Blank or whitespace-only entries are dropped, so "BLOCK a\0\0" gives one rule. The
            // query is lazy, so parse errors surface inside SerializeObject.
            var wrappers = encoded.Split(new[] { '\0' }).Where(v => v.Trim().Length > 0)
                .Select(v => new FlashUrlRuleWrapper(new FlashUrlRuleContract(v)));
            return JsonConvert.SerializeObject(wrappers);
        }

        public static string JsonToRegistry(string json)
        {
            // A JSON null yields a null array, and the null-conditional Select carries that null
            // through to the empty-string return.
            var deserialize = JsonConvert.DeserializeObject<FlashUrlRuleContract[]>(json);
            string[] registryFriendlyString = deserialize?.Select(
                i => $"{i.RenderAction.ToString().ToUpper(CultureInfo.InvariantCulture)} {i.UrlPattern} {i.FlashInstance}").ToArray();
            if (registryFriendlyString != null)
                return string.Join("\0", registryFriendlyString);

            return string.Empty;
        }

        public static Collection<string> JsonToTyped(string json)
        {
            var deserialize = JsonConvert.DeserializeObject<FlashUrlRuleContract[]>(json);
            var collection = new Collection<string>();
            // A JSON null leaves deserialize null, and this loop then throws
            // NullReferenceException.
            foreach (var i in deserialize)
            {
                // The pattern and instance are trimmed, and a blank instance is dropped together
                // with its space, so Client, " a " and "" give "CLIENT a". The space after the
                // action is always written.
                collection.Add(i.RenderAction.ToString().ToUpper(CultureInfo.InvariantCulture) + " "
                               + (!string.IsNullOrEmpty(i.UrlPattern) && !string.IsNullOrEmpty(i.UrlPattern.Trim())
                                   ? i.UrlPattern.Trim()
                                   : string.Empty) +
                               (!string.IsNullOrEmpty(i.FlashInstance) && !string.IsNullOrEmpty(i.FlashInstance.Trim())
                                   ? (" " + i.FlashInstance.Trim())
                                   : string.Empty));
            }
            return collection;
        }

        static void IsValid(string entry)
        {
            string[] entryArray = entry.Split(' ');
            string action = entryArray[0].ToUpper(CultureInfo.InvariantCulture);

            if (action != "CLIENT" && action != "SERVER" && action != "BLOCK")
            {
                throw new InvalidOperationException(Resources.MultiMedia.InvalidFlashRenderAction(entryArray[0]));
            }
            if (entryArray.Length < 2)
            {
                return;
            }
            // Tokens come from splitting on spaces, so this check catches tabs or other whitespace
            // inside the pattern.
            if (entryArray[1].Any(char.IsWhiteSpace))
            {
                throw new InvalidOperationException(Resources.MultiMedia.NoWhitespaceInFlashUrlPattern(entryArray[1]));
            }
            // An entry with four or more tokens, such as "BLOCK a b c", throws.
            if (entryArray.Length > 3)
            {
                throw new InvalidOperationException(Resources.MultiMedia.InvalidFlashUrlEntry(entry));
            }
            if (entryArray.Length == 3 && entryArray[2].Any(char.IsWhiteSpace))
            {
                throw new InvalidOperationException(Resources.MultiMedia.NoWhitespaceInFlashUrlInstance(entryArray[2]));
            }
        }

        public static void Validate(Collection<string> inputValue)
        {
            // The exception from the first invalid entry ends the loop.
            foreach (string entry in inputValue)
            {
                IsValid(entry);
            }
        }

        public FlashUrlCompatibilityList(Collection<string> initialValues)
        {
            _properties = new Dictionary<string, object>();
            // The collection is stored by reference, so later changes to the caller's collection
            // show through Values; a null argument makes Values return null.
            _properties["Values"] = initialValues;
        }

        [DataMember]
        public StateDefault State
        {
            get { return (StateDefault)_properties["State"]; }
            set { _properties["State"] = value; }
        }

        /// <summary>
        /// Specifies the URLs to be handled by FlashCompatibility component.
        /// Example format:
        /// BLOCK www.example.com
        /// CLIENT www.mycompany.com http://www.adobe.com/swflash.cab#version=90,0,0,0
        /// </summary>
        [Description("SettingParameter")]
        [DataMember]
        public Collection<string> Values
        {
            get
            {
                if (!_properties.ContainsKey("Values"))
                    return new Collection<string>();

                return (Collection<string>)_properties["Values"];
            }
        }

        public void Validate()
        {
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            var __localMetadata = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            __localMetadata["ObrotroCategory"] = "ICA\\AdobeFlashDelivery\\HDXMediaStreamForFlash";
            __localMetadata["LegacyName0"] = "ICA\\Multimedia\\HDXMediaStreamForFlash\\FlashUrlBlacklist";
            __localMetadata["default"] = "";
            __localMetadata["EditUI"] = "FlashUrlList";
            __localMetadata["ExternalName"] = "FlashUrlCompatibilityList";
            __localMetadata["ValidationMessage"] = "Resources.MultiMedia.HDXFlashUrlCompatibilityList_ValidationMessage";
            __localMetadata["sv"] = "P=XA;P=XD,*,7.23,B;";
            __localMetadata["RelatedSettings"] = "HDXFlashDefaultBehavior";
            __localMetadata["NamePrefix"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.phase"] = "$gpfx:Phase.User";
            __localMetadata["Template.Parameter.path"] = "MultimediaPolicies";
            __localMetadata["Template.Parameter.name"] = "HDXFlashPerURLBlacklist";
            __localMetadata["Template.EditUI"] = "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString";
            __localMetadata["Template.InternalName"] = "HDXFlashUrlCompatibilityList";

            return __localMetadata;
        }
    }
}
