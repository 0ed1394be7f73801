namespace Obrotro.CloudServices.Cws.Api.WorkspaceModels
{
    using System.Collections.Generic;
    using ApiModels.Sanitize;

    /// <summary>
    /// Model returned when bulk creating workspaces.
    /// </summary>
    public sealed class CreateWorkspacesResultModel
    {
        /// <summary>
        /// Gets or sets the workspaces.
        /// </summary>
        /// <value>
        /// The workspaces.
        /// </value>
        [Sanitize]
        public IEnumerable<WorkspaceModel> Items { get; set; }

        /// <summary>
        /// Gets a sample of the model
        /// </summary>
        /// <value>
        /// The sample.
        /// </value>
        internal static CreateWorkspacesResultModel Sample
        {
            get
            {
                // Id is a string, so the result carries no guarantee that it holds a well-formed
                // GUID.
                return new CreateWorkspacesResultModel
                {
                    Items = new List<WorkspaceModel>
                    {
                        new WorkspaceModel
                        {
                            Id = "2ef71bef-c5ac-474b-8705-3c0afae751b8",
                            Name = "Workspace0",
                            Description = "For Windows desktops"
                        },
                        new WorkspaceModel
                        {
                            Id = "2ef71bef-c5ac-474b-8705-3c0afae75fds",
                            Name = "Workspace1",
                            Description = "For Worx"
                        }
                    }
                };
            }
        }
    }
}
