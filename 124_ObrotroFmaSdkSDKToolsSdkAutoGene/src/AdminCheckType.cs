/*
 * Admin check modes; None comes first, so it is the zero default.
 */
namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    public enum AdminCheckType
    {
        None,
        Unscoped,
        Scoped,
        Custom
    }
}
