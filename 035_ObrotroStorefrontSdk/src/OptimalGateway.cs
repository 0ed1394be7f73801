using System;
using System.Runtime.Serialization;

namespace Obrotro.Storefront.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "OptimalGateway", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Storefront.DataModel")]
    public class OptimalGateway
    {
        private bool EnableSessionReliabilityField;
        private bool EnabledOnDirectAccessField;
        private string[] HostNamesField;
        private string[] StaUrlsField;
        private System.TimeSpan StasBypassDurationField;
        private bool StasUseLoadBalancingField;
        private bool UseTwoTicketsField;
        
        [DataMember()]
        public bool EnableSessionReliability
        {
            get
            {
                return this.EnableSessionReliabilityField;
            }
            set
            {
                this.EnableSessionReliabilityField = value;
            }
        }
        
        [DataMember()]
        public bool EnabledOnDirectAccess
        {
            get
            {
                return this.EnabledOnDirectAccessField;
            }
            set
            {
                this.EnabledOnDirectAccessField = value;
            }
        }
        
        [DataMember()]
        public string[] HostNames
        {
            get
            {
                return this.HostNamesField;
            }
            set
            {
                this.HostNamesField = value;
            }
        }
        
        [DataMember()]
        public string[] StaUrls
        {
            get
            {
                return this.StaUrlsField;
            }
            set
            {
                this.StaUrlsField = value;
            }
        }
        
        [DataMember()]
        public System.TimeSpan StasBypassDuration
        {
            get
            {
                return this.StasBypassDurationField;
            }
            set
            {
                this.StasBypassDurationField = value;
            }
        }
        
        [DataMember()]
        public bool StasUseLoadBalancing
        {
            get
            {
                return this.StasUseLoadBalancingField;
            }
            set
            {
                this.StasUseLoadBalancingField = value;
            }
        }
        
        [DataMember()]
        public bool UseTwoTickets
        {
            get
            {
                return this.UseTwoTicketsField;
            }
            set
            {
                this.UseTwoTicketsField = value;
            }
        }
    }
}
