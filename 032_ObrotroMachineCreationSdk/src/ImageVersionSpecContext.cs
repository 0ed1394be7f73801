namespace Obrotro.MachineCreation.Sdk
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Management.Automation;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents image version spec context.
    /// </summary>
    [GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ImageVersionSpecContext", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public class ImageVersionSpecContext
    {        
    }
}
