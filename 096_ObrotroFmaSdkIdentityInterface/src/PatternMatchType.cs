/*
 * Names how a pattern is compared: Equals, StartsWith, Contains or In.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum PatternMatchType
    {
        Equals,
        StartsWith,
        Contains,
        In
    }
}
