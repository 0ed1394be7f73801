/*
 * Declares a delegate that takes no arguments and returns a bool.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public delegate bool CloseAndReopenAction();
}
