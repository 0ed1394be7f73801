/*
 * Declares a one-method contract for sending a verbose message together with its optional
 * arguments.
 */
namespace Obrotro.Host.Sdk
{
    public interface IVerboseWriter
    {
        /// <summary>
        /// The message and arguments are passed separately; any formatting is up to the
        /// implementer.
        /// </summary>
        void VerboseWriter(string message, params object[] args);
    }
}
