/*
 * Five reachability states; Unknown comes first, so it is the default value.
 */
namespace Obrotro.Configuration.Sdk.Registration.Commands
{
    public enum Availability
    {
        Unknown,
        Responding,
        NotResponding,
        BadBindingType,
        Unsupported
    }
}
