/*
 * Exposes Remove-ProvTask, declared to output ReturnCode values, as a thin subclass of a shared
 * task-removal command.
 */
namespace Obrotro.MachineCreation.Sdk.Task.Commands
{
    using System.Management.Automation;

    using Obrotro.Fma.Sdk.CommonCmdlets;

    /// <summary>
    /// Remove a given task.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "ProvTask")]
    [OutputType(new[] { typeof(ReturnCode) })]
    public class RemoveProvTaskCommand : RemoveTaskCommand
    {
        // Supplies Constants.Instance to the base, and nothing else is overridden.
        public RemoveProvTaskCommand()
            : base(Constants.Instance)
        { }
    }
}
