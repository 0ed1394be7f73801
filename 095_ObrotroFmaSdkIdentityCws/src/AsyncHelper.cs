/*
 * Runs an asynchronous delegate to completion on the default thread-pool scheduler and blocks the
 * caller for at most a given number of milliseconds. A timeout surfaces as a TimeoutException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    internal static class AsyncHelper
    {
        #region Fields

        private static readonly TaskFactory TaskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        #endregion

        #region Interface Implementations

        public static TResult RunSync<TResult>(Func<Task<TResult>> func, int timeoutInMilliseconds)
        {
            Task<TResult> task = null;
            // The source cancels itself once the timeout elapses, and its token bounds both
            // starting the task and waiting on it.
            var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromMilliseconds(timeoutInMilliseconds));
            try
            {
                task = TaskFactory.StartNew(func, cancellationTokenSource.Token, TaskCreationOptions.None, TaskScheduler.Default).Unwrap();
                task.Wait(cancellationTokenSource.Token);
                return task.GetAwaiter().GetResult();
            }
            catch (OperationCanceledException ex)
            {
                // With timeoutInMilliseconds 5000 the message reads "expected to finish in
                // 5000ms". A cancellation thrown by the task itself is also reported as a timeout.
                throw new TimeoutException($"Operation timeout, expected to finish in {timeoutInMilliseconds}ms", ex);
            }
            finally
            {
                cancellationTokenSource.Cancel();
                cancellationTokenSource.Dispose();
                // Dispose on canceled task may cause CLR crash https://github.com/dotnet/coreclr/issues/14372
                if (task != null)
                {
                    // Only tasks in a final state are disposed, because disposing a task that is
                    // still running throws InvalidOperationException.
                    if (task.Status == TaskStatus.Canceled || task.Status == TaskStatus.RanToCompletion || task.Status == TaskStatus.Faulted)
                    {
                        task.Dispose();
                    }
                }
            }
        }

        #endregion
    }
}
