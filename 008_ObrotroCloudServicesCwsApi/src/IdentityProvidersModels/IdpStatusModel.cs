/*
 * Status of identity provider instances. IdpStatusModel describes one provider: auth domain,
 * available actions, connection, connector count, notification settings and a map from domain to
 * forest. IdpStatusesModel inherits all of that and adds a list of items and a continuation token,
 * so one object can act as a single status and as a page. Its copying constructor lifts one
 * model's fields onto itself and also makes that model the only item, while Domains is derived on
 * each read from the forest map.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obrotro.CloudServices.Cws.Api.IdentityProvidersModels
{
    public sealed class IdpStatusesModel : IdpStatusModel
    {
        /// <summary>
        /// Starts as an empty sequence rather than null, so an instance built with the
        /// parameterless constructor enumerates as zero items.
        /// </summary>
        [Sanitize]
        [JsonProperty("items")]
        public IEnumerable<IdpStatusModel> Items { get; set; } = Enumerable.Empty<IdpStatusModel>();

        /// <summary>
        /// Used by Sample and by anything that needs an empty instance, alongside the copying
        /// constructor below.
        /// </summary>
        public IdpStatusesModel()
        {
        }

        /// <summary>
        /// Wraps a single status as a one-item page. model must not be null, since the first member
        /// read would throw. Collections and dictionaries are copied by reference, so a change to
        /// AvailableActions or ForestPerDomain made through either object shows up in the other.
        /// </summary>
        public IdpStatusesModel(IdpStatusModel model)
        {
            AdditionalStatusInfo = model.AdditionalStatusInfo;
            AuthDomainName = model.AuthDomainName;
            AvailableActions = model.AvailableActions;
            AzureAdConnection = model.AzureAdConnection;
            ClientId = model.ClientId;
            ConnectorsCount = model.ConnectorsCount;
            CustomerId = model.CustomerId;
            DevicesLastResetTime = model.DevicesLastResetTime;
            Enabled = model.Enabled;
            ForestPerDomain = model.ForestPerDomain;
            IdentityProviderId = model.IdentityProviderId;
            IdpNickname = model.IdpNickname;
            IssuerFqdn = model.IssuerFqdn;
            MultipleDevices = model.MultipleDevices;
            NotificationsEnabled = model.NotificationsEnabled;
            NotificationsTime = model.NotificationsTime;
            Url = model.Url;
            // The source itself becomes the only item, so the same data appears both in this
            // object's own fields and in Items.
            Items = new[] { model };
        }

        /// <summary>
        /// Serialized under the JSON name continuationToken and checked as a long string; Sample
        /// leaves it null.
        /// </summary>
        [JsonProperty("continuationToken")]
        [LongString]
        [Sanitize]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// A page with no items and no token.
        /// </summary>
        internal static IdpStatusesModel Sample => new IdpStatusesModel()
        {
            Items = Enumerable.Empty<IdpStatusModel>(),
            ContinuationToken = null
        };
    }

    public class IdpStatusModel
    {
        public IDictionary<string, string> AdditionalStatusInfo { get; set; }

        [Sanitize]
        public string AuthDomainName { get; set; }

        [Sanitize]
        [Collection]
        public List<string> AvailableActions { get; set; }

        public AzureAdConnection AzureAdConnection { get; set; }

        public string ClientId { get; set; }

        public int? ConnectorsCount { get; set; }

        [Sanitize]
        [CustomerId(false)]
        public string CustomerId { get; set; }

        public Dictionary<string, string> DevicesLastResetTime { get; set; }

        public bool Enabled { get; set; }

        [Sanitize]
        [Collection]
        public Dictionary<string, string> ForestPerDomain { get; set; }

        [Sanitize]
        [Identifier]
        public string IdentityProviderId { get; set; }

        public Guid? IdpInstanceId { get; set; }

        public string IdpNickname { get; set; }

        public string IssuerFqdn { get; set; }

        public bool MultipleDevices { get; set; }

        public bool NotificationsEnabled { get; set; }

        public int NotificationsTime { get; set; }


        [Sanitize]
        public string Url { get; set; }

        /// <summary>
        /// Computed on each read from the keys of ForestPerDomain and has no setter: null gives an
        /// empty list, and the sample map domain.com → forest1.com gives ["domain.com"]. A new list
        /// is returned each time, so adding to it leaves ForestPerDomain unchanged.
        /// </summary>
        [Sanitize]
        [Collection]
        public List<string> Domains
        {
            get
            {
                if (ForestPerDomain == null)
                {
                    return new List<string>();
                }
                return new List<string>(ForestPerDomain.Keys);
            }
        }

        /// <summary>
        /// Leaves several members unset, such as AzureAdConnection, IdpInstanceId and Url, so they
        /// stay null in the sample.
        /// </summary>
        public static IdpStatusModel Sample => new IdpStatusModel()
        {
            AdditionalStatusInfo = new Dictionary<string, string>() { },
            AvailableActions = new List<string>() { "Disable" },
            ClientId = "e1b91429-4457-4ce1-9297-d2243b3f5275",
            ConnectorsCount = 2,
            CustomerId = "acme",
            Enabled = true,
            ForestPerDomain = new Dictionary<string, string>() { { "domain.com", "forest1.com" } },
            IdentityProviderId = "AD",
            IssuerFqdn = "issuer.example"
        };
    }
}
