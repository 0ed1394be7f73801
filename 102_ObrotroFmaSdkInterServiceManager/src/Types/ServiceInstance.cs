using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.InterServiceManager;
using Obrotro.Fma.Sdk.Utilities;

namespace Obrotro.Fma.Sdk.InterServiceManager.Types
{
    /// <summary>
    /// Equality depends on FmaEnv.IsCloud. Outside the cloud every identifying field is compared.
    /// In the cloud the group, instance and account-name fields are ignored. Do not keep instances
    /// in hashed collections across a change of that setting.
    /// </summary>
    [Serializable]
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public class ServiceInstance : IEquatable<ServiceInstance>, IEqualityComparer<ServiceInstance>
    {
        /// <summary>
        /// Cached cloud-path hash, recomputed only when Address is assigned. int.MinValue stands
        /// for a null address.
        /// </summary>
        private int _hashCode = int.MinValue;
        private string _addressValue;

        /// <summary>
        /// The Uid of the service Group
        /// </summary>
        [DataMember]
        public Guid ServiceGroupUid { get; set; }

        /// <summary>
        /// The friendly name of the service in the service group, such as 'DirectorOptimized'
        /// </summary>
        [DataMember]
        public string ServiceGroupName { get; set; }

        /// <summary>
        /// The Uid of the surrent service Instance
        /// </summary>
        [DataMember]
        public Guid ServiceInstanceUid { get; set; }  

        /// <summary>
        /// The Service type of the Instance.
        /// </summary>
        [DataMember]
        public string ServiceType { get; set; }

        /// <summary>
        /// Protocol address of service instance
        /// <para>
        /// http://machineName.domain.tld:port
        /// </para>
        /// </summary>
        [DataMember]
        public string Address 
        {
            get
            {
                return _addressValue;
            }
            set
            {
                _addressValue = value;
                // Trimming and upper-casing keep the hash in step with the trimmed,
                // case-insensitive Address comparison in Equals. For example, " host:80 " and
                // "HOST:80" hash alike.
                _hashCode = (_addressValue == null ? int.MinValue : _addressValue.Trim().ToUpperInvariant().GetHashCode());
            }   
        }

        /// <summary>
        /// Refers to the binding Name in use, such as 'wsharp'
        /// </summary>
        [DataMember]
        public String Binding { get; set; }

        /// <summary>
        /// The version of the service implementation. This is a single number and like a 'serialization' number and only changes when the implmentation of one or more interfaces in the service has a backwards breaking change.
        /// </summary>
        [DataMember]
        public int Version { get; set; }

        /// <summary>
        /// The user account under which the service is hosted.
        ///<para>
        ///The account is given in the form "Domain\User".
        ///</para>
        /// </summary>
        [DataMember]
        public String ServiceAccount { get; set; }

        /// <summary>
        /// The Security Identifier of the ServiceAccount.
        /// </summary>
        [DataMember]
        public String ServiceAccountSid { get; set; }

        /// <summary>
        /// The Interface Type that this Service Instance implements
        /// </summary>
        [DataMember]
        public String InterfaceType { get; set; }

        /// <summary>
        /// Metadata collection that supports AddOn services like RXRC
        /// </summary>
        [DataMember] 
        public Metadata[] Metadata { get; set; }

        /// <summary>
        /// key value pair to replace Metadata for AddOn services like RXRC
        /// </summary>
        [DataMember]
        public Dictionary<String , String> MetadataMap { get; set; }

        /// <summary>
        /// Delegates to the comparer overload, so the result follows the same cloud or non-cloud
        /// rule as Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return GetHashCode(this);
        }

        public override bool Equals(object obj)
        {
            var serviceInstanceObj = obj as ServiceInstance;

            // Null or a non-ServiceInstance argument gives false rather than throwing.
            return (serviceInstanceObj != null) && Compare(serviceInstanceObj);
        }

        public bool Equals(ServiceInstance other)
        {
            return Equals(this, other);
        }
        
        
        public override string ToString()
        {
            // Only ServiceAccount is XML-escaped, because "Domain\User" values may hold markup
            // characters. The other values are inserted as they are, and MetadataMap is never
            // included.
            return string.Format(CultureInfo.InvariantCulture, "<serviceInstance><serviceGroupName>{0}</serviceGroupName><serviceGroupUid>{1}</serviceGroupUid><serviceInstanceUid>{2}</serviceInstanceUid><address>{3}</address>" +
            "<binding>{4}</binding><version>{5}</version><serviceAccount>{6}</serviceAccount><serviceAccountSid>{7}</serviceAccountSid><interfaceType>{8}</interfaceType></serviceInstance>",
            ServiceGroupName, ServiceGroupUid, ServiceInstanceUid, Address, Binding, Version, SecurityElement.Escape(ServiceAccount), ServiceAccountSid, InterfaceType);
        }
        
        private bool Compare(ServiceInstance other)
        {
            return Equals(this, other);
        }

        public string Trace()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "ServiceGroupName:'{0}' ServiceGroupUid:{1} ServiceInstanceUid:{2} Address:'{3}' Binding:'{4}' Version:'{5}' ServiceAccount:'{6}' ServiceAccountSid:'{7}' InterfaceType:'{8}'",
                ServiceGroupName, ServiceGroupUid, ServiceInstanceUid, Address, Binding, Version, ServiceAccount, ServiceAccountSid, InterfaceType);
        }

        #region IEqualityComparer<ServiceInstance> Members

        /// <summary>
        /// Note: ServiceAccount, ServiceGroupName, ServiceGroupUid and ServiceInstanceUid are not used
        ///  for comparison purposes in the CLOUD code path.
        /// </summary>
        public bool Equals(ServiceInstance x, ServiceInstance y)
        {
            // Two nulls are equal and one null is not. This check must come first because the
            // field comparisons below dereference both arguments.
            if (x == null)
            {
                return (y == null);
            }

            if (y == null)
            {
                return false;
            }
            
            if (!FmaEnv.IsCloud)
            {
                // Strings are trimmed and compared ignoring case, and a null string equals only
                // another null string. ServiceType is compared here even though the non-cloud hash
                // built from ToString does not include it.
                return (x.Version == y.Version) &&
                       string.Equals(x.Address?.Trim(), y.Address?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(x.Binding?.Trim(), y.Binding?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(x.InterfaceType?.Trim(), y.InterfaceType?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(x.ServiceAccountSid?.Trim(), y.ServiceAccountSid?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(x.ServiceAccount?.Trim(), y.ServiceAccount?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(x.ServiceGroupName?.Trim(), y.ServiceGroupName?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                       (x.ServiceGroupUid == y.ServiceGroupUid) &&
                       (x.ServiceInstanceUid == y.ServiceInstanceUid) &&
                       string.Equals(x.ServiceType?.Trim(), y.ServiceType?.Trim(), StringComparison.OrdinalIgnoreCase);
            }
            
            // The cloud rule compares only version, address, binding, interface, account SID and
            // service type.
            return (x.Version == y.Version) &&
                    string.Equals(x.Address?.Trim(), y.Address?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(x.Binding?.Trim(), y.Binding?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(x.InterfaceType?.Trim(), y.InterfaceType?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(x.ServiceAccountSid?.Trim(), y.ServiceAccountSid?.Trim(), StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(x.ServiceType?.Trim(), y.ServiceType?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// In the CLOUD code path the hash is based on the address only.
        /// </summary>
        public int GetHashCode(ServiceInstance obj)
        {
            // Outside the cloud the hash is taken from the upper-cased ToString text, so it covers
            // every field that text shows. It is not trimmed, which differs from the trimmed
            // comparison in Equals.
            if (!FmaEnv.IsCloud) 
                return obj.ToString().ToUpperInvariant().GetHashCode();

            // Returns this instance's cached address hash and does not read obj.
            return _hashCode;
        }

        #endregion

        /// <summary>
        /// Checks the service instance meta data and if WindowsServiceInContainer or ConsoleInContainer is found returns true.
        /// Otherwise returns false
        /// </summary>
        /// <returns>true if service is running in internal container, else false</returns>
        public bool RunningInContainer()
        {
            // Returns false when MetadataMap is null, when the ServiceHostingMode key is missing,
            // or when its value is null or empty.
            bool isLegacyServiceInContainer = false;
            string serverHostingMode;

            if (this.MetadataMap != null && this.MetadataMap.TryGetValue("ServiceHostingMode", out serverHostingMode))
            {
                switch (serverHostingMode)
                {
                    // A null or empty value must be handled before the Equals calls below, which
                    // would throw on null.
                    case null:
                    case "" :
                        break;
                    default:
                        // Matches either container hosting mode, ignoring case. Any other mode
                        // counts as not running in a container.
                        if (serverHostingMode.Equals("WindowsServiceInContainer", StringComparison.OrdinalIgnoreCase) || 
                            serverHostingMode.Equals("ConsoleInContainer", StringComparison.OrdinalIgnoreCase)) 
                        {
                            isLegacyServiceInContainer = true;
                        }
                        break;
                }
            }
            return isLegacyServiceInContainer;
        }
    }
}
