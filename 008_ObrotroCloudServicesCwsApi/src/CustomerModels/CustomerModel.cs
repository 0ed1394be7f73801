/*
 * Describes a customer record with names, services, audit dates, org ids, auth domain names and
 * region fields. It has no validation attributes, only Sanitize on most members.
 */
using System;
using Obrotro.CloudServices.ApiModels.Sanitize;

namespace Obrotro.CloudServices.Cws.Api.CustomerModels
{
    public sealed class CustomerModel
    {
        [Sanitize]
        public string Name { get; set; }

        [Sanitize]
        public string DisplayName { get; set; }

        [Sanitize]
        public string Nickname { get; set; }

        [Sanitize]
        public string[] Services { get; set; }

        /// <summary>
        /// The nullable dates and Embargoed may be null; the sample leaves DeletedDate, Embargoed,
        /// Nickname, ServiceProfile and LogoUrl unset.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        [Sanitize]
        public string CreatedBy { get; set; }

        [Sanitize]
        public string CreatedByEmail { get; set; }

        [Sanitize]
        public DateTime? UpdatedDate { get; set; }

        public DateTime? DeletedDate { get; set; }

        [Sanitize]
        public string Country { get; set; }

        [Sanitize]
        public string OrgId { get; set; }

        [Sanitize]
        public string[] OrgIds { get; set; }

        [Sanitize]
        public string ServiceProfile { get; set; }

        public bool? Embargoed { get; set; }

        [Sanitize]
        public string[] AuthDomains { get; set; }

        [Sanitize]
        public string LogoUrl { get; set; }

        [Sanitize]
        public string Geo { get; set; }

        public static CustomerModel Sample
        {
            get
            {
                var s = new CustomerModel();
                s.Name = "acme";
                s.DisplayName = "Acme Inc.";
                // An empty array, not null, so callers can enumerate the sample's Services without
                // a null check.
                s.Services = new string[] { };
                // DateTime.Now gives local time with Kind Local and is read twice, so CreatedDate
                // and UpdatedDate can differ by a few ticks and change on every read of Sample.
                s.CreatedDate = DateTime.Now;
                s.CreatedBy = "cas/user/1234567890";
                s.CreatedByEmail = "admin@acme.example";
                s.UpdatedDate = DateTime.Now;
                s.Country = "US";
                s.OrgId = "00012345";
                s.OrgIds = new[] { "00012345" };
                s.AuthDomains = new[] { "acmeinc" };
                s.Geo = "US";
                return s;
            }
        }
    }
}
