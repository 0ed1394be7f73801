namespace Obrotro.ADIdentity.DataModel
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// DomainInfo type holds information about domain information
    /// </summary>
    [Serializable]
    [DataContract]
    public class DomainInfo : IExtensibleDataObject
    {
        /// <summary>
        /// This field keeps members that this contract version does not define, so a round trip
        /// through an older reader does not lose them.
        /// </summary>
        [NonSerialized]
        private ExtensionDataObject extensionData;

        /// <summary>
        /// Gets or sets the name of the domain controller
        /// </summary>
        [DataMember]
        public string DCName { get; set; }

        /// <summary>
        /// Gets or sets the DNS-qualified name of the domain containing the domain controller
        /// </summary>
        [DataMember]
        public string DnsDIDomainName { get; set; }

        /// <summary>
        /// Gets or sets the DNS-qualified name of the forest containing the domain controller
        /// </summary>
        [DataMember]
        public string DnsDIForestName { get; set; }

        /// <summary>
        /// Gets or sets the DNS host name of the domain controller
        /// </summary>
        [DataMember]
        public string DnsDIName { get; set; }

        /// <summary>
        /// Gets or sets the DNS domain GUID
        /// </summary>
        [DataMember]
        public string DnsDIGuid { get; set; }

        /// <summary>
        /// Gets or sets the DNS domain SID
        /// </summary>
        [DataMember]
        public string DnsDISid { get; set; }

        /// <summary>
        /// Gets or sets the name of the site where the client is located
        /// </summary>
        [DataMember]
        public string ClientSiteName { get; set; }

        /// <summary>
        /// Gets or sets the name of the site where the domain controller is located
        /// </summary>
        [DataMember]
        public string DCSiteName { get; set; }

        /// <summary>
        /// Gets or sets the Internet Protocol (IP) address of the domain controller
        /// </summary>
        [DataMember]
        public string DCAddress { get; set; }

        /// <summary>
        /// Gets or sets the GUID of the domain
        /// </summary>
        [DataMember]
        public string DomainGuid { get; set; }

        /// <summary>
        /// Gets or sets the fully-qualified name of the domain
        /// </summary>
        [DataMember]
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the domain admins group SID
        /// </summary>
        [DataMember]
        public string DomainAdminsSid { get; set; }

        /// <summary>
        /// Gets or sets the domain users group SID
        /// </summary>
        [DataMember]
        public string DomainUsersSid { get; set; }

        /// <inheritdoc />
        public ExtensionDataObject ExtensionData
        {
            // The getter and setter only store the object given by the serializer.
            get
            {
                return this.extensionData;
            }

            set
            {
                this.extensionData = value;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // CurrentCulture is used here, but every argument is a string, so the culture changes
            // nothing in the output. Null fields print as empty text.
            return string.Format(
                CultureInfo.CurrentCulture,
                "DomainInfo[DomainName={0}, DnsDIName={1}, DnsDIDomainName={2}, DnsDIForestName={3}, DCName={4}, DCAddress={5}, DomainGuid={6}, DnsDIGuid={7}, DnsDISid={8}, ClientSiteName={9}, DCSiteName={10}, DomainAdminsSid={11}, DomainUsersSid={12}]",
                this.DomainName,
                this.DnsDIName,
                this.DnsDIDomainName,
                this.DnsDIForestName,
                this.DCName,
                this.DCAddress,
                this.DomainGuid,
                this.DnsDIGuid,
                this.DnsDISid,
                this.ClientSiteName,
                this.DCSiteName,
                this.DomainAdminsSid,
                this.DomainUsersSid);
        }
    }
}
