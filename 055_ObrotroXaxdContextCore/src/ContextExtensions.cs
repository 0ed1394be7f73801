using Microsoft.Extensions.DependencyInjection;

namespace Obrotro.Xaxd.Context.Core;

/// <summary>
/// Extension methods for IServiceCollection to add AsyncLocalContext.
/// </summary>
public static class ContextExtensions
{
    /// <summary>
    /// Adds the AsyncLocalContext service to the IServiceCollection.
    /// </summary>
    /// <param name="services">The IServiceCollection to which the AsyncLocalContext service will be added.</param>
    /// <returns>The IServiceCollection with the added AsyncLocalContext service.</returns>
    public static IServiceCollection AddAsyncLocalContext(
        this IServiceCollection services)
    {
        // Singleton is sufficient because values are scoped per async flow, not per instance.
        services.AddSingleton<IAsyncLocalContext, AsyncLocalContext>();
            
        // Returned for chaining further registrations.
        return services;
    }
}
