namespace Obrotro.Configuration.Sdk
{
    /// <summary>
    /// Configuration information of the Controller that answers, returned by GetLocalData.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LocalData", Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel")]
    public partial class LocalData {

        /// <summary>
        /// The product version of the Controller.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Version ControllerProductVersion { get; set; }
    }
}
