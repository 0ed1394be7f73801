using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Workflow.Commands
{
    /// <summary>
    /// Sets tasks to active or inactive.
    /// </summary>
    /// <para type="description">
    /// The Switch-ProvTask cmdlet sets tasks to active or inactive. It returns a boolean value indicating the invocation result.
    /// </para>
    /// <para type="description">
    /// Use the Switch-ProvTask cmdlet to toggle a set of tasks' active state.
    /// </para>    /// <example>
    ///      <para>Example 1</para>
    ///      <code>PS> Switch-ProvTask -NewState:ACTIVE -TaskId  0e9dfff8-d42c-41cb-85d2-c5ecb0fb974a</code>
    /// </example>        
    /// <example>
    ///      <para>Example 2</para>
    ///      <code>
    /// PS> $taskIdSingle = "0e9dfff8-d42c-41cb-85d2-c5ecb0fb974a"
    /// PS> $taskIdMultiple = "000f0df2-2574-4f7f-82a9-658c4b99d8c5","9178f14a-5f90-447c-87ec-311449cb9559","a572a2aa-0d77-4eec-b56d-3d3c1e5e1dba"
    /// PS>
    /// PS> Switch-ProvTask -NewState:INACTIVE -TaskId $taskIdSingle       
    /// PS> Switch-ProvTask -NewState:ACTIVE -TaskId $taskIdMultiple
    /// </code>
    /// </example>      
    /// <para>Tips</para>
    ///     <list type="bullet">
    ///          <listItem>
    ///              <para>This command requires at least the role 'Machine Creation Services Administrator'.</para>
    /// 				<para>To learn more about using PowerShell with Machine Creation Services: run <i>Get-Help about_machinecreation_pssnapin</i>.</para>
    ///          </listItem>
    /// </list>
    /// 
	[Cmdlet(VerbsCommon.Switch, "ProvTask")]
    [OutputType(typeof(ReturnCode))]
    public class SwitchProvTaskCommand : SwitchTaskCommand
    {
		/// <summary>
		/// Creates the new instance.
		/// </summary>
		public SwitchProvTaskCommand()
			: base(Constants.Instance)
		{}
    }
}
