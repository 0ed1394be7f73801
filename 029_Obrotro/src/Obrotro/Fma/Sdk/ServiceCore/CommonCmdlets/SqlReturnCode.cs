using Obrotro.Fma.Sdk.Dal;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
    /// <summary>
    /// Enumeration of return codes from stored procedure APIs.
    /// </summary>
    [SqlDefine("RC")]
    public enum SqlReturnCode
    {
        Success = 0,
        Failure = -1,
        DuplicateObject = -100,
        UnknownSdkObject = -101        
    }	
}
