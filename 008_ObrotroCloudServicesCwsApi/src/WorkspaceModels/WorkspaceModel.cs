/*
 * Defines the data shape of a workspace and of the offerings it contains, marking which fields are
 * required or length-limited and attaching Sanitize and the other project attributes; a
 * WorkspaceModel carries an array of WorkspaceOfferingModel.
 */
namespace Obrotro.CloudServices.Cws.Api.WorkspaceModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    public class WorkspaceModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string Id { get; set; }

        [Required]
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        /// <summary>
        /// Optional, since it has no Required; StringLength lets null pass and rejects text longer
        /// than 8192 characters.
        /// </summary>
        [Sanitize]
        [StringLength(8192)]
        public string Description { get; set; }

        [Sanitize]
        [CustomerId]
        public string Customer { get; set; }

        [Required]
        [Sanitize]
        [Collection(MinLength = 1)]
        public WorkspaceOfferingModel[] Offerings { get; set; }

        /// <summary>
        /// The three dates and SubscriptionCount carry no validation attributes; an absent date
        /// stays null and an absent count stays 0.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public DateTime? DeletedDate { get; set; }

        public int SubscriptionCount { get; set; }
    }

    public class WorkspaceOfferingModel
    {
        [Required]
        [Sanitize]
        [Identifier]
        public string OfferingId { get; set; }

        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        [Required]
        [Sanitize]
        [Identifier]
        public string ServiceId { get; set; }

        [Required]
        [Sanitize]
        [Identifier]
        public string ServiceName { get; set; }

        [Sanitize]
        [StringLength(8192)]
        public string Description { get; set; }

        [Sanitize]
        [Identifier]
        public string OfferingType { get; set; }

        /// <summary>
        /// Expression-bodied, so each read builds a new instance and a change to one copy never
        /// reaches later reads.
        /// </summary>
        internal static WorkspaceOfferingModel Sample => new WorkspaceOfferingModel
        {
            OfferingId = "desktops-offering",
            Name = "Desktops",
            ServiceId = "desktops",
            ServiceName = "Desktops",
            Description = "Windows desktops",
            OfferingType = "Desktop",
        };
    }
}
