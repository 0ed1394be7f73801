/*
 * Exposes Stop-ProvTask, declared to output ReturnCode values, by deriving from a shared stop-task
 * command.
 */
namespace Obrotro.MachineCreation.Sdk.Task.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Stop a given task.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Stop, "ProvTask")]
    [OutputType(new[] { typeof(ReturnCode) })]
    public class StopProvTaskCommand : StopTaskCommand
    {
        // Handing Constants.Instance to the base is the only customization.
        public StopProvTaskCommand()
            : base(Constants.Instance)
        { }
    }
}
