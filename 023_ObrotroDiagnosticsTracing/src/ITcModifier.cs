/*
 * Declares one operation that takes a TC and returns a TC.
 */
namespace Obrotro.Diagnostics.Tracing
{
    public interface ITcModifier
    {
        TC ModifyTc(TC traceContext);
    }
}
