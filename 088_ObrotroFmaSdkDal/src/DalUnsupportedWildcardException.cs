/*
 * Signals a wildcard pattern that is not supported, putting the pattern in its message.
 */
namespace Obrotro.Fma.Sdk.Dal
{
    public class DalUnsupportedWildcardException : DalException
    {
        internal DalUnsupportedWildcardException(string pattern)
            : base($"Unsupported wildcard pattern: {pattern}")
        {
        }
    }
}
