/*
 * Workspace shapes for listing, creating and updating. A workspace bundles a name and description
 * with at least one WorkspaceOfferingModel, and each offering requires an offering id, a service
 * id and a service name. CreateWorkspacesModel batches CreateWorkspaceModel entries, while both
 * result types return full WorkspaceModel items with ids, customer, timestamps and a subscription
 * count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Obrotro.CloudServices.Cws.ApiClient
{
    public sealed class GetWorkspacesResultModel
    {
        public IEnumerable<WorkspaceModel> Items { get; set; }
    }

    public sealed class CreateWorkspacesResultModel
    {
        public IEnumerable<WorkspaceModel> Items { get; set; }
    }

    public sealed class CreateWorkspacesModel
    {
        public IList<CreateWorkspaceModel> Items { get; set; }
    }

    public class WorkspaceModel
    {
        [Required]
        public string Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        public string Customer { get; set; }

        /// <summary>
        /// Required rejects null and MinLength(1) rejects an empty array, so a valid workspace
        /// lists at least one offering.
        /// </summary>
        [Required]
        [MinLength(1)]
        public WorkspaceOfferingModel[] Offerings { get; set; }

        public DateTime? CreatedDate { get; set; }

        public DateTime? UpdatedDate { get; set; }

        public DateTime? DeletedDate { get; set; }

        public int SubscriptionCount { get; set; }
    }

    public class WorkspaceOfferingModel
    {
        [Required]
        public string OfferingId { get; set; }

        public string Name { get; set; }

        [Required]
        public string ServiceId { get; set; }

        [Required]
        public string ServiceName { get; set; }

        public string Description { get; set; }

        public string OfferingType { get; set; }
    }

    public sealed class CreateWorkspaceModel
    {
        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// The same two checks as WorkspaceModel.Offerings apply, so a create request needs at
        /// least one offering.
        /// </summary>
        [Required]
        [MinLength(1)]
        public WorkspaceOfferingModel[] Offerings { get; set; }
    }

    public class UpdateWorkspaceModel
    {
        /// <summary>
        /// MinLength(1) on a string checks its character count, so "" fails while null passes,
        /// which leaves Name optional on update.
        /// </summary>
        [MinLength(1)]
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// No length check applies here, so an empty sequence passes validation, unlike on create.
        /// </summary>
        public IEnumerable<WorkspaceOfferingModel> Offerings { get; set; }
    }
}
