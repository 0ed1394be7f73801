namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Collections.Generic;
    using System.Management.Automation;
    using Obrotro.Fma.Sdk.Utilities.Service;

    /// <summary>
    /// Obtains the status of Obrotro services running on our sites.
    /// </summary>
    public abstract class GetServiceStatusCommand : CommonCmdletBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetServiceStatusCommand"/> class.
        /// </summary>
        /// <param name="constants">The info constants</param>
        protected GetServiceStatusCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Both out values are read only after a success check, because on failure they may not
            // hold a meaningful status.
            var result = this.Proxy.GetServiceStatus(out var status, out Dictionary<string, string> errorData);

            if (result.IsSuccess)
            {
                // The status enum is passed as its name, so the output object carries text rather
                // than a service type.
                this.WriteObject(new ServiceStatusInfo(status.ToString(), errorData));
            }

            return result;
        }
    }
}
