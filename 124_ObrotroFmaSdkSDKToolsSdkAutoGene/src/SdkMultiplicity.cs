/*
 * Relationship multiplicities; ZeroToOne comes first, so it is the zero default.
 */
namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    public enum SdkMultiplicity
    {
        ZeroToOne,
        OneAndOnlyOne,
        ZeroOrMore,
        OneOrMore
    }
}
