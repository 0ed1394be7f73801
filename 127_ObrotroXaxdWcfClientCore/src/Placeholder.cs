namespace Obrotro.Xaxd.Wcf.Client.Core { internal static class Placeholder {} }
namespace Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf.Client { internal static class Placeholder {} }
namespace Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf { internal static class Placeholder {} }
