/*
 * Optional criteria for picking setting definitions, applied by IsSettingMatch in this order: name
 * and category as regular expressions, product and edition against each setting's VdaVersions,
 * then target, value type and version range. Every null or empty criterion lets all settings
 * through. SettingDefinitionEnvelope serializes an instance into its continuation token, with
 * NextIndex holding how far paging has got.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Supports;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines filters that can be used to manage collection of setting definitions.
    /// </summary>
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class QueryFilters
    {
        /// <summary>
        /// Caps each regex match at one second. A pattern that runs longer makes Regex.IsMatch
        /// throw RegexMatchTimeoutException, which nothing here catches.
        /// </summary>
        private static readonly TimeSpan PatternMatchTimeout = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Gets or sets the index to the next value in the source collection that is acan be returned as a result of a query,
        /// </summary>
        public int NextIndex { get; set; }

        public string SettingName { get; set; }
        public string Category { get; set; }
        public string VersionRange { get; set; }
        public string Product { get; set; }
        public string Edition { get; set; }
        public SettingValueType? ValueType { get; set; }
        public SettingTargetType? TargetType { get; set; }

        private bool IsTargetMatch(bool isUserSetting)
        {
            if (!TargetType.HasValue)
                return true;
            var target = TargetType.Value;
            // With only Session (user) set, machine settings fail; with only Machine set, user settings
            // fail.
            if ((target & SettingTargetType.Session) == SettingTargetType.Session && !isUserSetting)
                return false;
            return (target & SettingTargetType.Machine) != SettingTargetType.Machine || !isUserSetting;
        }

        /// <summary>
        /// Each flag set in ValueType demands its own SettingType, and all set flags must hold at
        /// once.
        /// </summary>
        private bool IsTypeMatch(SettingType type)
        {
            if (!ValueType.HasValue)
                return true;
            var valueType = ValueType.Value;
            // SimpleBoolean matches only the default SettingType value.
            if ((valueType & SettingValueType.SimpleBoolean) == SettingValueType.SimpleBoolean && type != default(SettingType))
                return false;
            if ((valueType & SettingValueType.SimpleInteger) == SettingValueType.SimpleInteger && type != SettingType.SimpleInteger)
                return false;
            if ((valueType & SettingValueType.SimpleString) == SettingValueType.SimpleString && type != SettingType.SimpleString)
                return false;
            if ((valueType & SettingValueType.SimpleEnum) == SettingValueType.SimpleEnum && type != SettingType.SimpleEnum)
                return false;
            if ((valueType & SettingValueType.StringArray) == SettingValueType.StringArray && type != SettingType.StringArray)
                return false;
            return (valueType & SettingValueType.SpecialType) != SettingValueType.SpecialType || type == SettingType.SpecialType;
        }

        /// <summary>
        /// VersionRange is written as 'min-max'. An empty side falls back to 0.0 or 9999.9999, no
        /// dash means one exact version, and more than one dash disables the check. Example:
        /// '7.20-' admits 7.20 up to 9999.9999. Each side must parse as System.Version with at
        /// least major.minor, or the constructor throws. Bounds compare by System.Version rules, so
        /// a max of '7.30' excludes 7.30.1, whose extra build part ranks it higher.
        /// </summary>
        private bool IsVersionMatch(VdaVersion[] versions)
        {
            if (string.IsNullOrEmpty(VersionRange))
                return true;
            var parts = VersionRange.Split('-');
            if (parts.Length > 2)
                return true;
            var verMin = new Version(string.IsNullOrEmpty(parts[0]) ? "0.0" : parts[0]);
            var verMax = parts.Length < 2 ? verMin : new Version(string.IsNullOrEmpty(parts[1]) ? "9999.9999" : parts[1]);
            return versions.Any(v => v.VersionNumber >= verMin && v.VersionNumber <= verMax);
        }

        internal bool IsSettingMatch(Definitions.SettingDefinition setting)
        {
            // Patterns are not anchored, so 'Print' matches any setting name containing it.
            if (!string.IsNullOrEmpty(SettingName) && !Regex.IsMatch(setting.SettingName, SettingName, RegexOptions.None, PatternMatchTimeout))
                return false;
            if (!string.IsNullOrEmpty(Category) && !Regex.IsMatch(setting.Category.Category(), Category, RegexOptions.None, PatternMatchTimeout))
                return false;
            // Product and Edition are compared case-sensitively and independently, so one
            // VdaVersion may supply the product and another the edition.
            if (!string.IsNullOrEmpty(Product) && setting.VdaVersions.All(v => v.Product != Product))
                return false;
            if (!string.IsNullOrEmpty(Edition) && setting.VdaVersions.All(v => v.Edition != Edition))
                return false;
            if (!IsTargetMatch(setting.IsUserSetting))
                return false;

            return IsTypeMatch(setting.SettingType) && IsVersionMatch(setting.VdaVersions);
        }
    }
}
