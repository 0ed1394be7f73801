/*
 * Describes a directory container, combining its own name and type with the location fields
 * inherited from BaseIdentityObject. ToString prints only the properties whose flags are set in
 * PropertiesFetched. A field that was not fetched is therefore left out rather than shown with its
 * default value.
 */
using System;
using System.Text;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class Container : BaseIdentityObject
    {
        public string Name { get; set; }
        public ContainerType Type { get; set; }
        public ContainerProperties PropertiesFetched { get; set; }

        /// <summary>
        /// Each part is appended with a trailing comma, and TrimEnd removes the last one before the
        /// fixed tail is added. With Name and Type fetched the result reads
        /// Container[Name=x,Type=y,PropertiesFetched=(...),PossibleLookupFailure=False]. With
        /// nothing fetched, the bracket opens with a bare comma.
        /// </summary>
        public override string ToString()
        {
            var data = new StringBuilder();
            
            if (PropertiesFetched.HasFlag(ContainerProperties.Name))
            {
                data.Append("Name=" + Name + ",");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.Guid))
            {
                data.Append("Guid=" + Guid.ToString() + ",");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.Type))
            {
                data.Append("Type=" + Type.ToString() + ",");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.DistinguishedName))
            {
                // A distinguished name holds commas of its own, so parentheses set it apart from
                // the separators between parts.
                data.Append("DistinguishedName=(" + DistinguishedName + "),");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.CanonicalName))
            {
                data.Append("CanonicalName=" + CanonicalName + ",");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.DomainName))
            {
                data.Append("DomainName=" + DomainName + ",");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.ForestName))
            {
                data.Append("ForestName=" + ForestName + ",");
            }

            if (PropertiesFetched.HasFlag(ContainerProperties.DirectoryServer))
            {
                data.Append("DirectoryServer=" + DirectoryServer + ",");
            }
            
            return $"Container[{data.ToString().TrimEnd(',')},PropertiesFetched=({PropertiesFetched}),PossibleLookupFailure={PossibleLookupFailure}]";
        }
    }
}
