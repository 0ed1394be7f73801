using System.Management.Automation;
using Obrotro.Fma.Sdk.CommonCmdlets;
using Obrotro.Fma.Sdk.Utilities.Service;

namespace Obrotro.VdaUpdateService.Sdk.DataStore.Commands
{
    /// <summary>
    /// Use the Set-VusDBConnection cmdlet to change the properties of the connection to the Virtual Apps and Desktops Update database.<para />
    /// Changing the Virtual Apps and Desktops Update Service database endpoint requires database credentials. To change with integrated authentication, run the cmdlet as the Virtual Apps and Desktops Update Service process (NetworkService or other service account).<para />
    /// You cannot combine the two methods of changing connections, nor can you use different methods in the same invocation of the cmdlet.
    /// </summary>
    /// <example>
    ///   <code>PS C:\&gt; Set-VusDBConnection -DBAddress server3\&lt;instance&gt; -DBName upgrade3 -DBUserName User7 -DBPassword superSecret2</code>
    ///   <para>Sets the database server and name and specifies SQL authentication with the given credentials.</para>
    /// </example>
    [Cmdlet(VerbsCommon.Set, "VusDBConnection", DefaultParameterSetName = "DB Connections")]
    [OutputType(typeof(ServiceStatusInfo))]
    public class SetVusDBConnectionCommand : SetDBConnectionCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Obrotro.VdaUpdateService.Sdk.DataStore.Commands.SetVusDBConnectionCommand" /> class.
        /// </summary>
        public SetVusDBConnectionCommand() : base(Constants.Instance)
        {
        }
    }
}
