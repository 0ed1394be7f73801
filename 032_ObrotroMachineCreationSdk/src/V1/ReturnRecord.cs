namespace Obrotro.MachineCreation.Sdk.V1 {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ReturnRecord", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public class ReturnRecord : object
    {
        private string[] FormatItemsField;

        private System.Collections.Generic.Dictionary<string, string> OtherDataField;

        private string ReturnTypeField;

        private string ReturnValueField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] FormatItems
        {
            get
            {
                return this.FormatItemsField;
            }
            set
            {
                this.FormatItemsField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> OtherData
        {
            get
            {
                return this.OtherDataField;
            }
            set
            {
                this.OtherDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnType
        {
            get
            {
                return this.ReturnTypeField;
            }
            set
            {
                this.ReturnTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnValue
        {
            get
            {
                return this.ReturnValueField;
            }
            set
            {
                this.ReturnValueField = value;
            }
        }

        /// <summary>
        /// Converts an V1 <see cref="V1.ReturnRecord"/> object into its V2 <see cref="Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord"/> counterpart.
        /// </summary>
        /// <param name="returnRecord">The <see cref="V1.ReturnRecord"/> object to convert.</param>
        /// <returns>A V2 <see cref="Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord"/> generated using the parameters in the return recored object.</returns>
        public static Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConvertToV2(V1.ReturnRecord returnRecord)
        {
            return new Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord()
            {
                ReturnType = returnRecord.ReturnType.Replace("Obrotro.XDInterServiceTypes.", "Obrotro.Fma.Sdk.ServiceCore."),
                ReturnValue = returnRecord.ReturnValue,
                FormatItems = returnRecord.FormatItems,
                OtherData = returnRecord.OtherData
            };
        }
    }
}
