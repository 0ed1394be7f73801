/*
 * Wraps a failed name lookup for a controller's security identifier, exposing the SID string and
 * the inner exception's type and message as separate properties.
 */
using System.Security.Principal;
using System;

namespace Obrotro.Fma.Sdk.Dal
{
    public class DalControllerNameLookupException : DalException
    {
        public string ControllerSid { get; }
        public string ExceptionType { get; }
        public string ExceptionMessage { get; }

        public DalControllerNameLookupException(SecurityIdentifier controllerSid, Exception ex)
            : base(ex, "Failed to look up the name of controller {0}", controllerSid)
        {
            // Each value is null when the matching argument is null.
            ControllerSid = controllerSid?.Value;
            ExceptionType = ex?.GetType().FullName;
            ExceptionMessage = ex?.Message;
        }
    }
}
