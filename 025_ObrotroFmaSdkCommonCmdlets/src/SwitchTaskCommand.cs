namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System.Management.Automation;

    /// <summary>
    /// Switch Task command to switch tasks
    /// </summary>
    public abstract class SwitchTaskCommand : LoggingCommonCmdletBase
    {
        ///<inheritdoc/>
        protected SwitchTaskCommand(IConstants constants)
            : base(constants)
        {
        }

        /// <summary>
        /// Gets or sets the Host to switch tasks on
        /// </summary>
        [Parameter(Mandatory = true, Position = 1)]
        [Alias("Host")]
        public string Host2 { get; set; }

        ///<inheritdoc/>
        protected override ReturnRecord Process()
        {
            // Host2 keeps the name Host for the caller through its alias.
            ReturnRecord returnStatus = Proxy.SwitchWorkflows(Host2, LoggingId);

            // A success code is written on success, and a failure only shows in the returned
            // status.
            if (returnStatus.IsSuccess)
            {
                WriteObject(ReturnCode.Success);
            }

            return returnStatus;
        }
    }
}
