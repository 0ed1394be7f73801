using System;
using System.Management.Automation;
using Obrotro.AppLibrary.Sdk.Commands;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.AppLibrary.Sdk.Commands
{
    /// <summary>
    /// Creates an event for a new AppV package repository and writes its identifier.
    /// </summary>
    [Cmdlet("New", "AppLibAppVPackageRepositoryEvent"),
     OutputType(typeof(Guid))]
    public class NewAppLibAppVPackageRepositoryEventCommand : LoggingCmdletBase
    {
        /// <summary>
        /// Optional and non-nullable, so an omitted value is sent as 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Int32 RepositoryType { get; set; }

        /// <summary>
        /// AppV package count
        /// </summary>
        [Parameter(Mandatory = false)]
        public Int32 PackageCount { get; set; }

        /// <summary>
        /// Location to create new repository
        /// </summary>
        [Parameter(Mandatory = false)]
        public String Location { get; set; }

        /// <summary>
        /// Records the AppV package repository event
        /// </summary>
        protected override ReturnRecord Process()
        {
            // Set by the service through the out parameter.
            Guid NewRepo;

            var result = Proxy.NewAppLibAppVPackageRepositoryEvent(out NewRepo, RepositoryType, Location, PackageCount);
            // The new identifier is written to the pipeline only on success; the result record is
            // returned either way.
            if (result.IsSuccess)
            {
                WriteObject(NewRepo);
            }
            return result;
        }
    }
}
