using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;

namespace Obrotro.Fma.Sdk.DelegatedAdminInterfaces
{
    /// <summary>
    /// Scope identification object.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
    public class ScopeReference : IEquatable<ScopeReference>
    {
        /// <summary>
        /// All scope guid
        /// </summary>
        public static Guid AnyScopeGuid = new Guid("BB6CB365-909D-468E-8895-061A3E910B95");
        
        /// <summary>
        /// "Any" scope name
        /// </summary>
        public static string AnyScopeName = "Any";
        
        /// <summary>
        /// ScopeReference instance for "Any" 
        /// </summary>
        public static readonly ScopeReference AnyScopeRef = new ScopeReference(ScopeReference.AnyScopeGuid, ScopeReference.AnyScopeName);

        /// <summary>
        /// ScopeReference constructor
        /// </summary>
        public ScopeReference(Guid scopeId, string scopeName)
        {
            this.ScopeId = scopeId;
            this.ScopeName = scopeName;
        }

        /// <summary>
        /// Gets or sets  Scope identifier.
        /// </summary>
        [DataMember]
        public Guid ScopeId { get; set; }

        /// <summary>
        /// Gets or sets Scope name.
        /// </summary>
        [DataMember]
        public string ScopeName { get; set; }

        /// <summary>
        /// Create array of instances from XML string.
        /// </summary>
        /// <param name="input">Input XML.</param>
        /// <returns>An array of ScopeReference instances, or null if input was null.</returns>
        public static ScopeReference[] FromXml(string input)
        {
            if (input == null)
            {
                return null;
            }

            List<ScopeReference> scopeList = new List<ScopeReference>();

            // No name table or namespace manager is supplied, and whitespace is not preserved.
            XmlParserContext parserContext = new XmlParserContext(null, null, null, XmlSpace.None);

            // The string is parsed as a whole XML document, so a malformed input throws from the
            // reader.
            using (var reader = new XmlTextReader(input, XmlNodeType.Document, parserContext))
            {
                // With no resolver, external entities and DTDs are not fetched.
                reader.XmlResolver = null;

                // <I Id="Guid">
                reader.ReadToDescendant("I");

                // Loop until Content
                while (reader.NodeType == XmlNodeType.Element && reader.Name == "I")
                {
                    // The attribute must be read before the element content, because reading the
                    // content moves the reader past the element.
                    string id = reader["Id"];
                    string name = reader.ReadElementContentAsString();

                    // An entry without an Id is skipped, but its content has already been
                    // consumed, so the loop still advances.
                    if (id != null)
                    {
                        // A malformed Id makes the Guid constructor throw and stops the whole
                        // parse.
                        scopeList.Add(new ScopeReference(new Guid(id), name));
                    }

                    // move to EndElement or Element
                    reader.MoveToContent();
                }
            }

            return scopeList.ToArray();
        }

        /// <summary>
        /// Compare ScopeReferences for equality.
        /// </summary>
        /// <param name="obj">ScopeReference to compare with.</param>
        /// <returns>TRUE if ScopeReference IDs are equal.</returns>
        public override bool Equals(object obj)
        {
            ScopeReference reference = obj as ScopeReference;

            if (reference != null)
            {
                // Equality uses the id only, so two references with the same id but different
                // names are equal.
                return ScopeId.Equals(reference.ScopeId);
            }

            return false;
        }

        /// <summary>
        /// Compare an instance of this class with another.
        /// </summary>
        /// <param name="other">The instance with which to compare this instance.</param>
        /// <returns>True if the two instances have equal ScopeIds.</returns>
        public bool Equals(ScopeReference other)
        {
            if (other != null)
            {
                return ScopeId.Equals(other.ScopeId);
            }

            return false;
        }

        /// <summary>
        /// Gets hash code.
        /// </summary>
        /// <returns>32bit hash code</returns>
        public override int GetHashCode()
        {
            // Hashes the id only, matching Equals, so instances work as dictionary and set keys.
            return ScopeId.GetHashCode();
        }

        /// <summary>
        /// Gets scope name.
        /// </summary>
        /// <returns>String name.</returns>
        public override string ToString()
        {
            // Returns the name, which may be null.
            return ScopeName;
        }
    }
}
