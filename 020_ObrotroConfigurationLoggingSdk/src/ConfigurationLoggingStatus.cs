using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace Obrotro.ConfigurationLogging.Sdk
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ConfigurationLoggingStatus", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.ConfigurationLogging.DataModel")]
    public enum ConfigurationLoggingStatus
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        DoNotUse = 47,

        [EnumMember]
        UnknownHighLevelOperationInternal = 48,

        [EnumMember]
        UnknownLowLevelOperationInternal = 49,

        [EnumMember]
        UnexpectedDatabaseError = 50,

        [EnumMember]
        UnknownHighLevelOperation = 51,

        [EnumMember]
        UnknownLowLevelOperation = 52,

        [EnumMember]
        UnknownOperationDetail = 53,

        [EnumMember]
        UserImpersonationFailed = 54,

        [EnumMember]
        UserLoginFailed = 55,

        [EnumMember]
        ReportFileOrDirectoryCreationFailed = 56,

        [EnumMember]
        ReportFileGenerationFailed = 57,

        [EnumMember]
        LoggingDBConnectionChangeNotPermitted = 58,

        [EnumMember]
        MandatoryLoggingNotPermitted = 59,
    }
}
