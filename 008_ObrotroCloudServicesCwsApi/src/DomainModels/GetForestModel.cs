/*
 * Describes one forest with its name, provider, connectivity, agent count and locations. The
 * strings and the location list carry Sanitize and validation attributes, and AgentCount has none.
 */
namespace Obrotro.CloudServices.Cws.Api.DomainModels
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Obrotro.CloudServices.ApiModels.Sanitize;
    using Obrotro.CloudServices.ApiModels.Validation;

    public sealed class GetForestModel
    {
        /// <summary>
        /// StringLength(8192) lets null through and rejects names longer than 8192 characters.
        /// </summary>
        [Sanitize]
        [StringLength(8192)]
        public string ForestName { get; set; }

        [Sanitize]
        [Identifier]
        public string Provider { get; set; }

        [Sanitize]
        [Identifier]
        public string Connectivity { get; set; }

        public int AgentCount { get; set; }

        [Sanitize]
        [Collection]
        public IList<string> Locations { get; set; }

        internal static GetForestModel Sample
        {
            get
            {
                // The sample leaves Locations null.
                return new GetForestModel()
                {
                    ForestName = "example.com",
                    Provider = "AD",
                    Connectivity = "Direct",
                    AgentCount = 2
                };
            }
        }
    }
}
