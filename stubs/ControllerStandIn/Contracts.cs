// Stand-in for the controller services (not in the repo): the list of plugged-in snap-in services.
// Plugging a snap-in in is one entry here: its contract(s) and path(s), status enum, capabilities and kinds.
using ControllerStandIn.Engine;

namespace ControllerStandIn;

public static class Contracts
{
    public static IReadOnlyCollection<Type> CommonContracts { get; } = Array.Empty<Type>();

    public static IReadOnlyCollection<Func<ServiceEngine, object>> CommonHandlers { get; } = Array.Empty<Func<ServiceEngine, object>>();

    public static IEnumerable<ServedService> Services()
    {
        yield break;
    }
}
