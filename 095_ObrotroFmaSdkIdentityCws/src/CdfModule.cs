/*
 * Declares an empty trace module tagged with the FmaIdentity name and identifier.
 */
using System.ComponentModel;
using Obrotro.Xaxd.Cdf.Net;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Installer tools run this class because RunInstaller is set to true.
    /// </summary>
    [RunInstaller( true )]
    [TracingModule( "FmaIdentity", "9ABF3DF6-CEB3-435D-824A-291A510D49EB" )]
    public class CdfModule : TraceModule { }
}
