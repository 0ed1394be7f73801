namespace Obrotro.CloudServices.Cws.Api.WorkspaceModels
{
    using System.ComponentModel.DataAnnotations;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// Model used to create workspace.
    /// </summary>
    public sealed class CreateWorkspaceModel
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Required]
        [Sanitize]
        [Identifier]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [Sanitize]
        [StringLength(8192)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the offerings.
        /// </summary>
        /// <value>
        /// The offerings.
        /// </value>
        [Required]
        [Sanitize]
        [Collection(MinLength = 1)]
        public WorkspaceOfferingModel[] Offerings { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CreateWorkspaceModel Sample
        {
            get
            {
                // Offerings is Required and needs at least one entry, so the sample includes one
                // workspace offering.
                CreateWorkspaceModel s = new CreateWorkspaceModel();
                s.Name = "Workspace0";
                s.Description = "For Windows desktops";
                s.Offerings = new WorkspaceOfferingModel[] { WorkspaceOfferingModel.Sample };
                return s;
            }
        }
    }
}
