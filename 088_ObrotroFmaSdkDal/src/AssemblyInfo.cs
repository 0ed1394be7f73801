using System.Runtime.CompilerServices;

// The DAL core raises these exceptions through their internal constructors.
[assembly: InternalsVisibleTo("089_ObrotroFmaSdkDal")]
