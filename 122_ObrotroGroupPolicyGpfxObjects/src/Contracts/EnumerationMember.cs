using System.Runtime.Serialization;

namespace Obrotro.GroupPolicy.GpfxObjects.Contracts
{
    /// <summary>
    /// Defines information about a single enumerated value for a setting.
    /// </summary>
    [DataContract]
    [Newtonsoft.Json.JsonObject(NamingStrategyType = typeof(Newtonsoft.Json.Serialization.CamelCaseNamingStrategy))]
    public class EnumerationMember
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationMember" /> class.
        /// </summary>
        public EnumerationMember()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumerationMember" /> class.
        /// </summary>
        /// <param name="officialName">The official member name.</param>
        /// <param name="memberValue">The member's integer value.</param>
        /// <param name="displayName">The display name.</param>
        public EnumerationMember(string officialName, int memberValue, string displayName)
        {
            // Stores the values as given, with no checks. A null name or display name stays null.
            Name = officialName;
            // The integer that is stored for this member; it is not checked against the enum's
            // real values.
            Value = memberValue;
            // Expected to be already localized; SettingDefinition passes in the result of
            // Localized().
            DisplayName = displayName;
        }

        /// <summary>
        /// Gets or sets the name of the member.
        /// </summary>
        /// <value>The name of the member.</value>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the member's integer value.
        /// </summary>
        /// <value>The member value.</value>
        [DataMember]
        public int Value { get; set; }

        /// <summary>
        /// Gets or sets the display name for this member.
        /// </summary>
        /// <value>The display name.</value>
        [DataMember]
        public string DisplayName { get; set; }
    }
}
