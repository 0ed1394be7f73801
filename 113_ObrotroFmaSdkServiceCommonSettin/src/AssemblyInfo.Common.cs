using System.Reflection;
using System.Runtime.CompilerServices;

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//

[assembly: AssemblyVersion("7.42.0.0")]
[assembly: AssemblyFileVersion("7.42.0.0")]
[assembly: InternalsVisibleTo("FMA.Services.Core.Tests")]
[assembly: InternalsVisibleTo("FmaServiceCommon.Tests")]
