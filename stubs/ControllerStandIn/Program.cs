// Stand-in for the controller services (not in the repo): starts the stand-in on 127.0.0.1 and the port
// given on the command line (`--port N`, or 0 / none for a free one) and prints the address it serves.
using ControllerStandIn;
using ControllerStandIn.Engine;

var at = Array.IndexOf(args, "--port");
var port = at >= 0 && at + 1 < args.Length ? int.Parse(args[at + 1]) : args.Length == 1 ? int.Parse(args[0]) : 0;
var app = StandInHost.Build(port, Contracts.Services(), Contracts.CommonContracts, Contracts.CommonHandlers);
await app.StartAsync();
Console.WriteLine($"Controller stand-in listening on {StandInHost.Address(app)}");
foreach (var path in Contracts.Services().SelectMany(s => s.Endpoints).Select(e => e.Path))
{
    Console.WriteLine($"  {StandInHost.Address(app)}{path}");
}

await app.WaitForShutdownAsync();
