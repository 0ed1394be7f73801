/*
 * Retrieves details for one application inside an App-V package, identified by package GUID,
 * application id and library id, and writes them when the call succeeds. If the primary proxy call
 * throws MessageSecurityException, the same arguments go to GetAppLibAppVApplicationInfo instead.
 */
namespace Obrotro.AppLibrary.Sdk.Commands
{
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;
    using System;
    using System.ServiceModel.Security;
    using System.Management.Automation;


    [Cmdlet(VerbsCommon.Get, "AppLibAppVApplicationInfo")]
    [OutputType(typeof(AppVApplicationInformation))]
    public class GetAppLibAppVApplicationInfoCommand : LoggingCmdletBase
    {
        #region Parameters
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        [Alias("packageId")]
        public string PackageGuid { get; set; }

        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = true)]
        public int ApplicationId { get; set; }

        /// <summary>
        /// Defaults to 1 when not supplied.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true, Mandatory = false)]
        public int LibraryId { get; set; } = 1;

        /// <summary>
        /// Still binds from input, but Process never reads it; file type associations are requested
        /// regardless.
        /// </summary>
        [Parameter(ValueFromPipelineByPropertyName = true)]
        [Obsolete("The only valid value is 'FileTypeAssociations' which will always be returned")]
        public string[] Property { get; set; }

        #endregion
        #region Protected

        protected override ReturnRecord Process()
        {
            AppVApplicationInformation appVApplicationInfo;
            // Fixed request set shared by both proxy calls, so both paths ask for the same data.
            var appDataRequests = AppDataRequests.GetFileTypeAssociations;
            ReturnRecord result;
            try
            {
                result = this.Proxy.GetAppVApplicationInfo(
                    out appVApplicationInfo,
                    this.PackageGuid,
                    this.ApplicationId,
                    this.LibraryId,
                    appDataRequests);
            }
            catch (MessageSecurityException)
            {
                result = Proxy.GetAppLibAppVApplicationInfo(
                    out appVApplicationInfo,
                    PackageGuid,
                    ApplicationId,
                    LibraryId,
                    appDataRequests);
            }

            // On failure no object is written, and the caller sees only the returned record.
            if (result.IsSuccess)
            {
                this.WriteObject(appVApplicationInfo);
            }

            return result;
        }

        #endregion
    }
}
