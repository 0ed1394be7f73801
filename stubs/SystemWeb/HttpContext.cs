// Stand-in for System.Web.HttpContext of the .NET Framework, which .NET 10 does not ship. Only the
// members 093's WcfServiceAuthorizationManager uses: a host with no classic ASP.NET pipeline has no
// current context, so Current stays null unless a host sets it.
using System.Security.Principal;

namespace System.Web
{
    public sealed class HttpContext
    {
        public static HttpContext Current { get; set; }

        public IPrincipal User { get; set; }
    }
}
