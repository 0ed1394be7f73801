namespace Obrotro.Host.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="HypervisorServiceOfferingObject", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public class HypervisorServiceOfferingObject : HypervisorObject
    {
        private decimal AmazonComputeUnitsField;
        private string DedicatedTenancyField;
        private string DescriptionField;
        private decimal MemorySizeInMegabytesField;
        private string NetworkPerformanceField;
        private bool NetworkPerformanceIsDefaultField;
        private bool NetworkPerformanceIsUnlimitedField;
        private decimal NumberOfCoresField;
        private bool OptimizedForPooledDesktopsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AmazonComputeUnits
        {
            get
            {
                return this.AmazonComputeUnitsField;
            }
            set
            {
                this.AmazonComputeUnitsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DedicatedTenancy
        {
            get
            {
                return this.DedicatedTenancyField;
            }
            set
            {
                this.DedicatedTenancyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal MemorySizeInMegabytes
        {
            get
            {
                return this.MemorySizeInMegabytesField;
            }
            set
            {
                this.MemorySizeInMegabytesField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetworkPerformance
        {
            get
            {
                return this.NetworkPerformanceField;
            }
            set
            {
                this.NetworkPerformanceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NetworkPerformanceIsDefault
        {
            get
            {
                return this.NetworkPerformanceIsDefaultField;
            }
            set
            {
                this.NetworkPerformanceIsDefaultField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NetworkPerformanceIsUnlimited
        {
            get
            {
                return this.NetworkPerformanceIsUnlimitedField;
            }
            set
            {
                this.NetworkPerformanceIsUnlimitedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal NumberOfCores
        {
            get
            {
                return this.NumberOfCoresField;
            }
            set
            {
                this.NumberOfCoresField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OptimizedForPooledDesktops
        {
            get
            {
                return this.OptimizedForPooledDesktopsField;
            }
            set
            {
                this.OptimizedForPooledDesktopsField = value;
            }
        }
    }
}
