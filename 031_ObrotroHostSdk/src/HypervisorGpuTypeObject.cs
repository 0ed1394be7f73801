namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorGpuTypeObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorGpuTypeObject : HypervisorObject
    {
        private bool EnabledField;
        private int FrameBufferSizeField;
        private bool HasDedicatedResourceField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled
        {
            get
            {
                return this.EnabledField;
            }
            set
            {
                this.EnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FrameBufferSize
        {
            get
            {
                return this.FrameBufferSizeField;
            }
            set
            {
                this.FrameBufferSizeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasDedicatedResource
        {
            get
            {
                return this.HasDedicatedResourceField;
            }
            set
            {
                this.HasDedicatedResourceField = value;
            }
        }
    }
}
