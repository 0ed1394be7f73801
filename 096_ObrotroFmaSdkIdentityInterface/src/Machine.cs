/*
 * Describes a directory computer account. It adds names, SID, service principal names, addresses,
 * account state and a certificate to the fields inherited from BaseIdentityObject. ToString
 * prints, in a fixed order, only the fields whose flags are set in PropertiesFetched, mixing its
 * own and inherited fields. As in Forest, lists are joined without parentheses, and a null list
 * prints as empty text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class Machine : BaseIdentityObject
    {
        public string SamName { get; set; }
        public string SamAccountName { get; set; }
        public string DnsName { get; set; }
        public string Sid { get; set; }

        /// <summary>
        /// ServicePrincipalNames is a sequence rather than an array, so ToString copies it with
        /// ToArray each time it is printed.
        /// </summary>
        public IEnumerable<string> ServicePrincipalNames { get; set; }
        public IPAddress[] IpAddress { get; set; }
        public MachineIpAddressResolveMethod IpAddressResolveMethod { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsLocked { get; set; }
        public string UserCertificate { get; set; }
        public MachineProperties PropertiesFetched { get; set; }

        public override string ToString()
        {
            var data = new StringBuilder();

            if (PropertiesFetched.HasFlag(MachineProperties.SamName))
            {
                data.Append("SamName=" + SamName + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.SamAccountName))
            {
                data.Append("SamAccountName=" + SamAccountName + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.DnsName))
            {
                data.Append("DnsName=" + DnsName + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.CanonicalName))
            {
                data.Append("CanonicalName=" + CanonicalName + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.DistinguishedName))
            {
                data.Append("DistinguishedName=(" + DistinguishedName + "),");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.DomainName))
            {
                data.Append("DomainName=" + DomainName + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.ForestName))
            {
                data.Append("ForestName=" + ForestName + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.Sid))
            {
                data.Append("Sid=" + Sid + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.Guid))
            {
                data.Append("Guid=" + Guid.ToString() + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.ServicePrincipalNames))
            {
                // SPNs {"HOST/a","HOST/b"} give ServicePrincipalNames=HOST/a,HOST/b, and null
                // gives ServicePrincipalNames=.
                string spnsData = (ServicePrincipalNames is object) ? String.Join(",", ServicePrincipalNames.ToArray()) : String.Empty;
                data.Append("ServicePrincipalNames=" + spnsData + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.IpAddress))
            {
                // Each address is turned into its text form before joining. A null array prints
                // IpAddress= and the resolve method still follows it.
                string ipAddress = (IpAddress is object) ? String.Join(",", IpAddress.Select(o => o.ToString()).ToArray()) : String.Empty;
                data.Append("IpAddress=" + ipAddress + ",");
                // IpAddressResolveMethod has no flag of its own, so it appears only when IpAddress
                // is fetched.
                data.Append("IpAddressResolveMethod=" + IpAddressResolveMethod.ToString() + ",");
            }

            // The Disabled and Locked flags select IsDisabled and IsLocked, which print as True or
            // False.
            if (PropertiesFetched.HasFlag(MachineProperties.Disabled))
            {
                data.Append("IsDisabled=" + IsDisabled.ToString() + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.Locked))
            {
                data.Append("IsLocked=" + IsLocked.ToString() + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.DirectoryServer))
            {
                data.Append("DirectoryServer=" + DirectoryServer + ",");
            }

            if (PropertiesFetched.HasFlag(MachineProperties.UserCertificate))
            {
                data.Append("UserCertificate=" + UserCertificate + ",");
            }
            
            // TrimEnd drops only the final separator. SamName=m1,IsLocked=False, becomes
            // Machine[SamName=m1,IsLocked=False,PropertiesFetched=(...),PossibleLookupFailure=False].
            return $"Machine[{data.ToString().TrimEnd(',')},PropertiesFetched=({PropertiesFetched}),PossibleLookupFailure={PossibleLookupFailure}]";
        }
    }
}
