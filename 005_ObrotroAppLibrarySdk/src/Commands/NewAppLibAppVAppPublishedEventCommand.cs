using System;
using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.AppLibrary.Sdk.Commands;

namespace Obrotro.AppLibrary.Sdk.Commands
{
    /// <summary>
    /// Creates a published event for AppV app
    /// </summary>
    [Cmdlet("New", "AppLibAppVAppPublishedEvent")]
    public class NewAppLibAppVAppPublishedEventCommand : LoggingCmdletBase
    {
        /// <summary>
        /// The ID of the application.
        /// </summary>
        [Parameter(Mandatory = true)]
        public Int32 ApplicationUid { get; set; }

        /// <summary>
        /// The name of the application.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public String ApplicationName { get; set; }

        /// <summary>
        /// Raw integer for the repository type; it is not bound from the pipeline, unlike
        /// ApplicationName.
        /// </summary>
        [Parameter(Mandatory = true)]
        public Int32 RepositoryTypeValue { get; set; }

        /// <summary>
        /// Records the AppV app published event
        /// </summary>
        protected override ReturnRecord Process()
        {
            // The service argument order is uid, type, name, which differs from the parameter
            // declaration order.
            return Proxy.NewAppLibAppVAppPublishedEvent(ApplicationUid, RepositoryTypeValue, ApplicationName);
        }
    }
}
