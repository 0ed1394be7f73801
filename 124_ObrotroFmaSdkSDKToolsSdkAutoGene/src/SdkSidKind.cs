/*
 * Two kinds read through SdkSidAttribute.Kind; User is zero and therefore the default.
 */
namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    public enum SdkSidKind
    {
        User,
        Machine
    }
}
