/*
 * Names two logon kinds, Interactive and NetworkClearText.
 */
namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public enum LogonType
    {
        Interactive,
        NetworkClearText
    }
}
