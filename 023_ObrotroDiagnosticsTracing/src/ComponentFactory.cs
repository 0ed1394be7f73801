/*
 * Declares delegates for loading a trace provider by type and module name, and for changing a
 * provider's category filter.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public delegate ITraceProvider ExternalProviderLoader(string providerTypeName, string moduleName);

    public delegate void ChangeCategoryFilter(ITraceProvider provider, TraceCategoryIds category);
}
