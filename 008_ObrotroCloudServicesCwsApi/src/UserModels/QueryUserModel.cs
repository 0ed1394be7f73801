/*
 * Carries a user search request: the query text, the identity provider type, the directory scope
 * (domain, forest, tenant), an admin user and key, and the compatible identity offerings sent with
 * the search. The class is not sealed, unlike the session and subscription models, so it can be
 * subclassed.
 */
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.Api.UserModels
{
    public class QueryUserModel
    {
        [Sanitize]
        [StringLength(8 * 1024)]
        public string AdminUser { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string Domain { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string Forest { get; set; }

        /// <summary>
        /// IdpType must name a CwsIdentityProvider member, matched ignoring case, so "ad" and "AD"
        /// both pass. StringLength(8192) is the same limit as the 8 * 1024 used by the other
        /// fields.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(8192)]
        [CustomEnum(typeof(CwsIdentityProvider), IgnoreCase = true)]
        public string IdpType { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string Key { get; set; }

        /// <summary>
        /// List of compatible identity offerings
        /// </summary>
        [Required]
        [Sanitize]
        public ICollection<CompatibleIdentityOfferingModel> Offerings { get; set; }

        /// <summary>
        /// The DataAnnotations Required attribute rejects empty and whitespace-only strings by
        /// default, so a blank query fails validation.
        /// </summary>
        [Required]
        [Sanitize]
        [StringLength(8 * 1024)]
        public string Query { get; set; }

        /// <summary>
        /// Indicates if the offering/Idp supports searching Azure AD Groups.
        /// </summary>
        [Sanitize]
        public bool SupportsAzureAdGroups { get; set; }

        [Sanitize]
        [StringLength(8 * 1024)]
        public string TenantId { get; set; }

        /// <summary>
        /// The sample fills an AD domain and forest but leaves TenantId null and
        /// SupportsAzureAdGroups false, so it describes an AD request rather than an Azure AD one.
        /// </summary>
        internal static QueryUserModel Sample
        {
            get
            {
                return new QueryUserModel
                {
                    AdminUser = "Rick.Sanchez@picklerick.net",
                    Offerings = new List<CompatibleIdentityOfferingModel>
                    {
                        new CompatibleIdentityOfferingModel
                        {
                            OfferingId = "1Applications",
                            CompatibleIdentities = new List<CompatibleIdentityModel>
                            {
                                new CompatibleIdentityModel
                                {
                                       CompatibleIdentity = "SID:/*",
                                       Reason = "Only users with SIDs are supported by this offering."
                                }
                            }
                        }

                    },
                    Domain = "ricksanchez.local",
                    Forest = "ricksanchez.local",
                    IdpType = "AD",
                    Key = "<encrypted-key>",
                    Query = "Morty"
                };
            }
        }
    }
}
