/*
 * Reports a deferred reaper action, with the reason as its message.
 */
namespace Obrotro.Fma.Sdk.Dal
{
    public class DalReaperActionDeferredException : DalException
    {
        internal DalReaperActionDeferredException(string reason)
            : base(reason)
        {
        }
    }
}
