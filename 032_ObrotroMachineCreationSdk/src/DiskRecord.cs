using Obrotro.MachineCreation.Sdk;
using System;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DiskRecord", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.DataModel")]
    public class DiskRecord
    {
        private System.Guid HostingUnitField;
        private DiskImage ImageField;
        private DateTimeOffset LastProcessedField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid HostingUnit
        {
            get
            {
                return this.HostingUnitField;
            }
            set
            {
                this.HostingUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DiskImage Image
        {
            get
            {
                return this.ImageField;
            }
            set
            {
                this.ImageField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTimeOffset LastProcessed
        {
            get
            {
                return this.LastProcessedField;
            }
            set
            {
                this.LastProcessedField = value;
            }
        }

        /// <summary>
        /// String representation of a Disk Image Description object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if(Image != null)
            {
                return Image.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
