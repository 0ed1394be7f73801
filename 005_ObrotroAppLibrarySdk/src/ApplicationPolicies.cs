namespace Obrotro.AppLibrary.Sdk
{
    using System.Runtime.Serialization;

    // The application policies the Get-AppLib*ApplicationsPolicy cmdlets write out. The snap-in only
    // passes them through (service -> pipeline) and reads none of their members.

    [DataContract(Name = "AppVAsdPolicy", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppVAsdPolicy
    {
    }

    [DataContract(Name = "MsixPolicy", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class MsixPolicy
    {
    }

    [DataContract(Name = "AppAttachPolicy", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class AppAttachPolicy
    {
    }

    [DataContract(Name = "FlexAppPolicy", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AppLibrary.DataModel")]
    public partial class FlexAppPolicy
    {
    }
}
