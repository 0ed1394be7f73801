/*
 * Runs an async delegate and checks that it throws the expected exception type, sending a match to
 * one callback and a mismatch or no throw to a failure callback.
 */
using System;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Utils
{
    public static class Asserts
    {
        public delegate Task AsyncDelegate();

        public static async Task<Exception> ThrowsAsync<TException>(
            AsyncDelegate code,
            Action<TException> exceptionHandler,
            Action<string> failHandler
        )
            where TException : Exception
        {
            Exception ?caughtException = null;
            try
            {
                await code().ConfigureAwait(false);
            }
            catch (Exception e)
            {
                caughtException = e;
                // Subclasses of TException also match, because this is a type test rather than an
                // exact type comparison.
                if (e is TException)
                {
                    exceptionHandler?.Invoke((TException)e);
                }
                else
                {
                    failHandler?.Invoke(
                        $"Expected {typeof(TException)}, but {e.GetType()} was thrown instead"
                    );
                }
            }
            // Reached after both a match and a mismatch; a wrong exception type is still returned
            // to the caller.
            if (caughtException == null)
            {
                failHandler?.Invoke($"Expected {typeof(TException)}, but no exception was thrown");
            }
            // When code completes without throwing, the fail handler runs and this returns null
            // despite the non-nullable return type.
            return caughtException!;
        }
    }
}
