namespace Obrotro.CloudServices.Cws.Api
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Obrotro.CloudServices.ApiModels.Validation;
    using Obrotro.CloudServices.Cws.Api.Validation;

    /// <summary>
    /// Azure Ad Info model used in this mode
    /// </summary>
    public sealed class AzureAdInfoModel
    {
        /// <summary>
        /// Permission pertaining to resources.
        /// Gets or sets the permission.
        /// </summary>
        /// <value>
        /// The permission.
        /// </value>
        [Required]
        [AzureAdPermission]
        public string permission
        {
            get;
            set;
        }

        /// <summary>
        /// List of Resources.
        /// Gets or sets the resource list.
        /// </summary>
        /// <value>
        /// The resource list.
        /// </value>
        [Required]
        [Collection(MinLength = 1, MaxLength = 2)]
        [AzureAdResource]
        public List<string> ResourceList
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static AzureAdInfoModel Sample
        {
            get
            {
                // The sample pairs the default application's permission with exactly two
                // resources, which is the upper bound the collection rule allows on ResourceList.
                AzureAdInfoModel model = new AzureAdInfoModel
                {
                    permission = AzureAdApplicationsHelper.DefaultApp(false),
                    ResourceList = new List<string> { AzureAdResources.Microsoft_Graph.ToString(), AzureAdResources.AzureAd_Graph.ToString() },
                };

                // Required fails when either property is null, so both must be set for a sample
                // that passes validation.
                return model;
            }
        }
    }
}
