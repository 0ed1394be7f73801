namespace Obrotro.CloudServices.Cws.Api.WorkspaceModels
{
    using System.Collections.Generic;
    using ApiModels.Sanitize;
    using ApiModels.Validation;

    /// <summary>
    /// Model used to create a collection of workspaces.
    /// </summary>
    public sealed class CreateWorkspacesModel
    {
        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        [Sanitize]
        [Collection(AllowEmpty = false)]
        public IList<CreateWorkspaceModel> Items { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CreateWorkspacesModel Sample
        {
            get
            {
                // Items has to be non-empty under the collection rule. Each item is validated as a
                // CreateWorkspaceModel.
                return new CreateWorkspacesModel
                {
                    Items = new List<CreateWorkspaceModel>
                    {
                        new CreateWorkspaceModel
                        {
                            Name = "Workspace0",
                            Description = "For Windows desktops"
                        }
                    }
                };
            }
        }
    }
}
