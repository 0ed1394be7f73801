/*
 * Names which kind of caller an authentication targets; User comes first, so it is the default
 * value.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum AuthenticationType
    {
        User,
        Service,
        Either,
        Both
    }
}
