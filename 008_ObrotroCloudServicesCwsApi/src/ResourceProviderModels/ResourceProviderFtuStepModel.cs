/*
 * Describes one FTU step with four Required members: a name, a description, a state and a step
 * URL.
 */
using System.ComponentModel.DataAnnotations;
using Obrotro.CloudServices.ApiModels.Sanitize;
using Obrotro.CloudServices.ApiModels.Validation;

namespace Obrotro.CloudServices.Cws.Api.ResourceProviderModels
{
    public class ResourceProviderFtuStepModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        [Required]
        [Sanitize]
        [StringLength(8192)]
        public string Description { get; set; }

        /// <summary>
        /// StepState is a non-nullable enum, so Required never finds it null. An unset state keeps
        /// the enum's default value.
        /// </summary>
        [Required]
        public ResourceProviderFtuStates StepState { get; set; }

        [Required]
        [Sanitize]
        [UrlDataType]
        public string StepUrl { get; set; }
    }
}
