namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContract(Name = "HypervisorObject", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    [System.Runtime.Serialization.KnownType(typeof(HypervisorGpuTypeObject))]
    [System.Runtime.Serialization.KnownType(typeof(HypervisorServiceOfferingObject))]
    [System.Runtime.Serialization.KnownType(typeof(HypervisorTemplateObject))]
    [System.Runtime.Serialization.KnownType(typeof(HypervisorSecurityGroupObject))]
    [System.Runtime.Serialization.KnownType(typeof(HypervisorAvailabilityZoneObject))]
    [System.Runtime.Serialization.KnownType(typeof(HypervisorVirtualPrivateCloudObject))]
    public class HypervisorObject
    {
        [System.Runtime.Serialization.DataMember]
        public System.Collections.Generic.Dictionary<System.String, System.String> AdditionalData {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String FullName {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String FullPath {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String Id {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.Boolean IsContainer {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.Boolean IsMachine {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.Boolean IsSnapshotable {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.Boolean IsSymLink {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String Name {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String ObjectPath {get; set;}

        [System.Runtime.Serialization.DataMember]
        public Obrotro.Host.Sdk.NodeType ObjectType {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String ObjectTypeName {get; set;}

        public override string ToString()
        {
            return this.FullName;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContract(Name = "HypervisorPlugin", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorPlugin
    {
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.Boolean> Available {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.Nullable<System.Boolean> ObrotroVerified {get; set;}

        [System.Runtime.Serialization.DataMember]
        public Obrotro.Host.Sdk.ConnectionType ConnectionType {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String DisplayName {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String PluginFactoryName {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.String UnavailableReason {get; set;}

        [System.Runtime.Serialization.DataMember]
        public System.Boolean UsesCloudInfrastructure {get; set;}

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
