using Obrotro.Fma.Sdk.CommonCmdlets;
using System.Management.Automation;

namespace Obrotro.MachineCreation.Sdk.Task.Commands
{
    /// <summary>
    /// Adds or updates the supplied metadata to a given task.
    /// </summary>
    /// <para type="description">
    /// The Add-ProvTaskMetadata cmdlet adds or updates the supplied metadata to a given task.
    /// It returns a boolean value indicating the invocation result.
    /// </para>
    /// <para type="description">
    /// Use Add-ProvTaskMetadata to add or update the supplied metadata to a given task.
    /// </para>
    /// <example>
    ///      <para>Example 1</para>
    ///      <code>PS X:\> $pair1 = New-Object Obrotro.MachineCreation.Sdk.NameValueStringPair
    /// PS X:\> $pair1.Name = "name1"
    /// PS X:\> $pair1.Value = "value1"
    /// PS X:\> $pair2 =  New-Object Obrotro.MachineCreation.Sdk.NameValueStringPair
    /// PS X:\> $pair2.Name = "name2"
    /// PS X:\> $pair2.Value = "value2"
    /// PS X:\> $pair3 =  New-Object Obrotro.MachineCreation.Sdk.NameValueStringPair
    /// PS X:\> $pair3.Name = "name3"
    /// PS X:\> $pair3.Value = "value3"
    /// PS X:\> Add-ProvTaskMetadata -TaskId 5f528db0-08cd-4a18-8c7f-2d052cf87a02 -MetadataPairs $pair1, $pair2, $pair3
    /// ReturnCode : SUCCESS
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
    [Cmdlet(VerbsCommon.Add, "ProvTaskMetadata", DefaultParameterSetName = "ById")]
    [OutputType(typeof(Metadata))]
    public class AddProvTaskMetadataCommand : AddTaskMetadataCommand
    {
        /// <summary>
        /// Creates the new instance.
        /// </summary>
        public AddProvTaskMetadataCommand()
            : base(Constants.Instance)
        { }
    }
}
