/*
 * Describes a directory domain with its hierarchy, controllers, trusts and UPN suffixes, and
 * prints only the fields flagged in PropertiesFetched. List fields are joined with commas inside
 * parentheses. A null list prints as empty parentheses instead of throwing. The class derives from
 * MarshalByRefObject directly, not from BaseIdentityObject, so it carries its own Guid,
 * DistinguishedName and PossibleLookupFailure.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml.Serialization;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class Domain : MarshalByRefObject
    {
        public string Forest { get; set; }
        public string Parent { get; set; }
        public string Name { get; set; }
        public string[] Children { get; set; }
        /// <summary>
        /// Sid is kept as a string here, unlike the SecurityIdentifier used by Controller.
        /// </summary>
        public string Sid { get; set; }
        public Guid Guid { get; set; }
        public string NetBiosName { get; set; }
        public string DistinguishedName { get; set; }
        public string[] Controllers { get; set; }
        public string DefaultController { get; set; }
        public string[] TrustedDomains { get; set; }
        public string[] UpnSuffixes { get; set; }
        public bool PossibleLookupFailure { get; set; }

        public DomainProperties PropertiesFetched { get; set; }

        public override string ToString()
        {
            var data = new StringBuilder();

            if (PropertiesFetched.HasFlag(DomainProperties.Name))
            {
                data.Append("Name=" + Name + ",");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.Sid))
            {
                data.Append("Sid=" + Sid + ",");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.Guid))
            {
                data.Append("Guid=" + Guid.ToString() + ",");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.Forest))
            {
                data.Append("Forest=" + Forest + ",");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.Parent))
            {
                data.Append("Parent=" + Parent + ",");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.NetBiosName))
            {
                data.Append("NetBiosName=" + NetBiosName + ",");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.DistinguishedName))
            {
                data.Append("DistinguishedName=(" + DistinguishedName + "),");
            }

            // The PrimaryController flag prints the DefaultController property under the label
            // PrimaryController.
            if (PropertiesFetched.HasFlag(DomainProperties.PrimaryController))
            {
                data.Append("PrimaryController=(" + DefaultController + "),");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.Controllers))
            {
                // String.Join throws on a null array, so the is object test substitutes empty
                // text. Controllers {"dc1","dc2"} gives Controllers=(dc1,dc2), and null gives
                // Controllers=().
                string controllersData = (Controllers is object) ? String.Join(",", Controllers) : String.Empty;
                data.Append("Controllers=(" + controllersData + "),");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.Children))
            {
                string childrenData = (Children is object) ? String.Join(",", Children) : String.Empty;
                data.Append("Children=(" + childrenData + "),");
            }

            // The Trusts flag selects the TrustedDomains list, which uses the same null guard and
            // parentheses.
            if (PropertiesFetched.HasFlag(DomainProperties.Trusts))
            {
                string trustsData = (TrustedDomains is object) ? String.Join(",", TrustedDomains) : String.Empty;
                data.Append("TrustedDomains=(" + trustsData + "),");
            }

            if (PropertiesFetched.HasFlag(DomainProperties.UpnSuffixes))
            {
                string upnSuffixData = (UpnSuffixes is object) ? String.Join(",", UpnSuffixes) : String.Empty;
                data.Append("UpnSuffixes=(" + upnSuffixData + "),");
            }

            // TrimEnd strips only commas at the very end, so the commas inside earlier parentheses
            // stay. A last part such as UpnSuffixes=(a,b), ends as UpnSuffixes=(a,b).
            return $"Domain[{data.ToString().TrimEnd(',')},PropertiesFetched=({PropertiesFetched}),PossibleLookupFailure={PossibleLookupFailure}]";
        }
    }
}
