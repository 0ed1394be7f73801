using System;
using System.Net;
using System.Net.NetworkInformation;

namespace Obrotro.Xaxd.Hostname
{
    /// <summary>Which form of this computer's name to give.</summary>
    public enum HostNameType
    {
        DnsFullyQualified
    }

    /// <summary>
    /// This computer's host name in the form asked for.
    /// </summary>
    public sealed class HostNameProvider
    {
        private readonly HostNameType _type;

        public HostNameProvider(HostNameType type)
        {
            _type = type;
        }

        /// <summary>The fully qualified DNS name: host name plus the domain name when there is one.</summary>
        public string HostName
        {
            get
            {
                var properties = IPGlobalProperties.GetIPGlobalProperties();
                var host = Dns.GetHostName();
                var domain = properties.DomainName;
                if (string.IsNullOrEmpty(domain) || host.EndsWith("." + domain, StringComparison.OrdinalIgnoreCase))
                {
                    return host;
                }
                return host + "." + domain;
            }
        }
    }
}
