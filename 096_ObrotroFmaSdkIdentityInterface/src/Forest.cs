/*
 * Describes a directory forest with its root domain, domains, sites and trusted forests, and
 * prints only the fields flagged in PropertiesFetched.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class Forest : MarshalByRefObject
    {
        public string Name { get; set; }

        public string RootDomain { get; set; }

        public string[] Domains { get; set; }

        public string[] Sites { get; set; }

        public string[] TrustedForests { get; set; }

        public bool PossibleLookupFailure { get; set; }

        public ForestProperties PropertiesFetched { get; set; }

        public override string ToString()
        {
            var data = new StringBuilder();

            if (PropertiesFetched.HasFlag(ForestProperties.Name))
            {
                data.Append("Name=" + Name + ",");
            }

            if (PropertiesFetched.HasFlag(ForestProperties.RootDomain))
            {
                data.Append("RootDomain=" + RootDomain + ",");
            }

            if (PropertiesFetched.HasFlag(ForestProperties.Domains))
            {
                // Unlike Domain, lists are joined without parentheses, so Domains {"a","b"} prints
                // as Domains=a,b and its commas look like the separators between parts. A null
                // list prints as Domains=.
                string domainsData = (Domains is object) ? String.Join(",", Domains) : String.Empty;
                data.Append("Domains=" + domainsData + ",");
            }

            if (PropertiesFetched.HasFlag(ForestProperties.Sites))
            {
                string sitesData = (Sites is object) ? String.Join(",", Sites) : String.Empty;
                data.Append("Sites=" + sitesData + ",");
            }

            // The Trusts flag selects the TrustedForests list.
            if (PropertiesFetched.HasFlag(ForestProperties.Trusts))
            {
                string trustsData = (TrustedForests is object) ? String.Join(",", TrustedForests) : String.Empty;
                data.Append("TrustedForests=" + trustsData + ",");
            }
            
            // With only Name fetched the result reads
            // Forest[Name=x,PropertiesFetched=(...),PossibleLookupFailure=False].
            return $"Forest[{data.ToString().TrimEnd(',')},PropertiesFetched=({PropertiesFetched}),PossibleLookupFailure={PossibleLookupFailure}]";
        }
    }
}
