namespace Obrotro.Configuration.Sdk.FeatureChecks.Commands
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Configuration.Sdk;

    /// <summary>
    ///     Updates the Site stored in the configuration database with the supplied values.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "ConfigSite")]
    [OutputType(typeof(Site))]
    public class SetConfigSiteCommand : WcfCmdletBase
    {
        /// <summary>
        ///      Gets or sets the unique name of the current Site.
        /// </summary>
        /// <value>
        ///      The name.
        /// </value>
        [Parameter]
        [ValidateCharacters("\\/;:#.*?=<>|[]()\"\'")]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1, 64)]
        public string SiteName
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the product code such as XDC.
        /// </summary>
        /// <value>
        ///      The name of the product.
        /// </value>
        [Parameter]
        [ValidateLength(1, 64)]
        public string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the edition of the product.
        /// </summary>
        /// <value>
        ///      A product edition.
        /// </value>
        [Parameter]
        [ValidateLength(1, 64)]
        public string ProductEdition
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the version of the product.
        /// </summary>
        /// <value>
        ///      A product version.
        /// </value>
        [Parameter]
        [ValidateLength(1, 64)]
        public string ProductVersion
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the type of license management used by the product.
        /// </summary>
        /// <value>
        ///      A licensing mode.
        /// </value>
        [Parameter]
        [ValidateLength(1, 64)]
        public string LicensingModel
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the name of the Obrotro License Server with which the product is associated.
        /// </summary>
        /// <value>
        ///      A license server name.
        /// </value>
        [Parameter]
        [ValidateLength(1, 255)]
        public string LicenseServerName
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the port number to use to communicate with the Obrotro License Server.
        /// </summary>
        /// <value>
        ///      A port number.
        /// </value>
        [Parameter]
        public Int32 LicenseServerPort
        {
            get;
            set;
        }

        /// <summary>
        ///      Gets or sets the License Server URI.
        /// </summary>
        /// <value>
        ///      The License Server URI.
        /// </value>
        [Parameter]
        public Uri LicenseServerUri
        {
            get;
            set;
        }

        /// <summary>
        /// A zone may be given by name or by Uid; AddPrimaryZoneParameter sends whichever
        /// identifies it.
        /// </summary>
        [Parameter]
        [ValidateNotNullOrEmpty]
        public Zone PrimaryZone
        {
            get;
            set;
        }

        [Parameter]
        public Guid? LoggingId
        {
            get;
            set;
        }

        protected override string ValidateParameters()
        {
            // A relative URI cannot locate the license server, so only absolute URIs are accepted.
            if (this.LicenseServerUri != null && !this.LicenseServerUri.IsAbsoluteUri)
            {
                return "Invalid LicenseServerUri parameter.";
            }

            return base.ValidateParameters();
        }

        protected override ReturnRecord Process()
        {
            // Property names of Site act as the allow list of fields that may be updated.
            var names = typeof(Site).GetProperties().Select(pi => pi.Name).ToList();

            // Only parameters the user actually bound are sent, so unspecified fields keep their
            // stored values. LoggingId and PrimaryZone pass only if Site has such a property.
            var setValues = this.MyInvocation.BoundParameters.Where(pair => names.Contains(pair.Key)).ToDictionary(pair => pair.Key, pair => pair.Value);
            // PrimaryZone is added after filtering because its key is PrimaryZoneName or
            // PrimaryZoneUid rather than a Site property name.
            this.AddPrimaryZoneParameter(setValues);

            Site site;
            // The service returns the site as stored after the update, which is what gets written.
            ReturnRecord rec = this.Proxy.SetSite(out site, setValues, this.LoggingId);
            if (rec.IsSuccess)
            {
                this.WriteObject(site);
            }

            return rec;
        }

        private void AddPrimaryZoneParameter(Dictionary<string, object> values)
        {
            object primaryZoneOutput;
            if (this.MyInvocation.BoundParameters.TryGetValue("PrimaryZone", out primaryZoneOutput))
            {
                Zone primaryZone = (Zone)primaryZoneOutput;

                // The name is preferred when present; the Uid is sent only when the zone has no
                // name, so exactly one key is added.
                if(primaryZone.Name != null)
                {
                    values["PrimaryZoneName"] = primaryZone.Name;
                }
                else
                {
                    values["PrimaryZoneUid"] = primaryZone.Uid;
                }

            }
        }

    }
}
