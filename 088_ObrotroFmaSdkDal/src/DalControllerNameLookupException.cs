using System.Security.Principal;
using Obrotro.Fma.Sdk.Helper;
using Obrotro.Spar.Common.Utils;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Carries the controller SID plus the failed lookup's exception type and message as strings.
    /// </summary>
    public class DalControllerNameLookupException : DalException
    {
        public string ControllerSid { get; }
        public string ExceptionType { get; }
        public string ExceptionMessage { get; }
    }
}
