namespace Obrotro.Configuration.Sdk.V1
{
    using XaxdAuthentication = Obrotro.Xaxd.Authentication.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Security.Cryptography.X509Certificates;
    using System.ServiceModel; 
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="ReturnRecord", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.XDInterServiceTypes")]
    public partial class ReturnRecord
    {
        
        private string[] FormatItemsField;
        
        private System.Collections.Generic.Dictionary<string, string> OtherDataField;
        
        private string ReturnTypeField;
        
        private string ReturnValueField;

        /// <summary>
        /// Converts a record of the older service interface to the common return record.
        /// </summary>
        public static Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord ConvertToV2(ReturnRecord returnRecord)
        {
            return new Obrotro.Fma.Sdk.CommonCmdlets.ReturnRecord()
                                  {
                                        ReturnType = returnRecord.ReturnType.Replace("Obrotro.XDInterServiceTypes.", "Obrotro.Fma.Sdk.ServiceCore."),
                                        ReturnValue = returnRecord.ReturnValue,
                                        FormatItems = returnRecord.FormatItems,
                                        OtherData = returnRecord.OtherData
                                  };
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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
    }
}
