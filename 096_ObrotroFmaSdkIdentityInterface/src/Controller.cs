/*
 * Describes a domain controller and prints only the fields flagged in PropertiesFetched, in the
 * same format as the other directory types. It does not derive from BaseIdentityObject and holds
 * its own PossibleLookupFailure.
 */
using System;
using System.Security.Principal;
using System.Text;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class Controller
    {
        public string SamName { get; set; }
        public string DnsName { get; set; }
        public SecurityIdentifier Sid { get; set; }

        public bool PossibleLookupFailure { get; set; }
        public ControllerProperties PropertiesFetched { get; set; }

        public override string ToString()
        {
            var data = new StringBuilder();
            
            if (PropertiesFetched.HasFlag(ControllerProperties.SamName))
            {
                data.Append("SamName=" + SamName + ",");
            }

            if (PropertiesFetched.HasFlag(ControllerProperties.DnsName))
            {
                data.Append("DnsName=" + DnsName + ",");
            }

            if (PropertiesFetched.HasFlag(ControllerProperties.Sid))
            {
                // Sid is an object here, so the null-conditional call keeps an unset Sid from
                // throwing. The entry then reads just Sid=.
                data.Append("Sid=" + Sid?.ToString() + ",");
            }
            
            return $"Controller[{data.ToString().TrimEnd(',')},PropertiesFetched=({PropertiesFetched}),PossibleLookupFailure={PossibleLookupFailure}]";
        }
    }
}
