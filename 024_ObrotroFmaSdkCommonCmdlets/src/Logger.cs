/*
 * Wraps the base log instance, passing the given log source module straight to its constructor and
 * adding nothing else.
 */
namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    // Logger implementation
    public sealed class Logger : Fma.Sdk.Utilities.LogInstance
    {
        public Logger(Fma.Sdk.Utilities.LogSourceModule cdfModule)
            : base(cdfModule)
        {

        }
    }
}
