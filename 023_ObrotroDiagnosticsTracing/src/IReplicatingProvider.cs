/*
 * Exposes a settable ITraceProvider that the implementing provider replicates to.
 */
namespace Obrotro.Diagnostics.Tracing
{
    interface IReplicatingProvider
    {
        ITraceProvider ReplicateToProvider { get; set; }
    }
}
