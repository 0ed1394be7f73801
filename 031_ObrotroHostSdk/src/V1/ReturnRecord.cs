using System.Collections.Generic;
using System.Runtime.Serialization;
using ObrotroSDK = Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.Host.Sdk.V1
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContractAttribute(Name = "ReturnRecord", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public class ReturnRecord
    {
        private string[] FormatItemsField;

        private System.Collections.Generic.Dictionary<string, string> OtherDataField;

        private string ReturnTypeField;

        private string ReturnValueField;

        public static ObrotroSDK.ReturnRecord ConvertToV2(ReturnRecord returnRecord)
        {
            var convertedRecord = new ObrotroSDK.ReturnRecord()
            {
                ReturnType = returnRecord.ReturnType.Replace("Obrotro.XDInterServiceTypes.", "Obrotro.Fma.Sdk.ServiceCore."),
                ReturnValue = returnRecord.ReturnValue,
                FormatItems = returnRecord.FormatItems,
                OtherData = returnRecord.OtherData
            };
            return convertedRecord;
        }

        /// <remarks/>
        [DataMemberAttribute()]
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

        /// <remarks/>
        [DataMemberAttribute()]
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

        /// <remarks/>
        [DataMemberAttribute()]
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

        /// <remarks/>
        [DataMemberAttribute()]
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
    }
}
