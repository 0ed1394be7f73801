using System.Runtime.Serialization;

namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// BearerData user element.
    /// </summary>
    [DataContract]
    public class UserData
    {
        /// <summary>
        /// Gets or sets the user's customer Id.
        /// </summary>
        [DataMember]
        public string[] Customers { get; set; }

        /// <summary>
        /// Gets or sets the user's OID.
        /// </summary>
        [DataMember]
        public string Oid { get; set; }

        /// <summary>
        /// Gets or sets the user's SID.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Sid { get; set; }

        /// <summary>
        /// Gets or sets the user's Upn.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Upn { get; set; }

        /// <summary>
        /// Gets a friendly version of the UPN.
        /// </summary>
        public string FriendlyUpn => FriendlyFieldData(Upn);

        /// <summary>
        /// Gets or sets the user's email address.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Email { get; set; }

        /// <summary>
        /// Gets a friendly version of the email address.
        /// </summary>
        public string FriendlyEmail => FriendlyFieldData(Email);

        /// <summary>
        /// Gets rid of the domain that preceded the email in a field, if present.
        /// </summary>
        /// <param name="fieldData">e.g. an email or upn field</param>
        /// <returns>friendlier field data</returns>
        private static string FriendlyFieldData(string fieldData)
        {
            // Null or empty input returns an empty string, never null.
            if (string.IsNullOrEmpty(fieldData))
            {
                return string.Empty;
            }
            var lastBackslashIndex = fieldData.LastIndexOf('/');

            if (lastBackslashIndex != -1)
            {
                return fieldData.Substring(lastBackslashIndex + 1);
            }

            return fieldData;
        }
    }
}
