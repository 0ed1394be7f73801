using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Obrotro.Host.Sdk
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NodeType", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public enum NodeType {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Vm,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Machine,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Snapshot,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Network,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Storage,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Cluster,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostGroup,
        

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Host,
        

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FolderAtRoot,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Datacenter,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatacenterFolder,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ResourcePool,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Folder,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ComputeResource,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AvailabilityZone,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VirtualPrivateCloud,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceOffering,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Template,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SecurityGroup,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        GpuGroup,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        VgpuType,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown,
    }
}
