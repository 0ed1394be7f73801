/*
 * Runs one background polling loop per health checker and keeps each checker's latest result for
 * readers. Start launches the loops. Each loop calls the checker, stores the result (or an
 * Undetermined result if the call throws) and then waits the checker's own interval until the
 * token is cancelled. GetResults reads the stored results without blocking. It adds the current
 * status of each loop task, so a stopped or faulted loop can be seen next to the last result.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public class HealthCheckCollector : IHealthCheckCollector
    {
        private const string ResultNotFoundMessage = "Health check result not found";

        /// <summary>
        /// Set only after every loop has been created. It makes a second Start call return early
        /// instead of adding keys that already exist to the task dictionary.
        /// </summary>
        private bool _isRunning;

        private readonly IEnumerable<IServiceHealthChecker> _healthCheckers;
        /// <summary>
        /// Holds one loop task per checker. Only Start fills it, and GetResult reads it to report
        /// each loop's task status.
        /// </summary>
        private readonly Dictionary<IServiceHealthChecker, Task> _tasks;
        /// <summary>
        /// Holds the latest result per checker, and each loop iteration overwrites it. A checker
        /// has no entry until its first check completes.
        /// </summary>
        private readonly ConcurrentDictionary<IServiceHealthChecker, ServiceHealthCheckResult> _storedResults;

        public HealthCheckCollector(IList<IServiceHealthChecker> healthCheckers)
        {
            _healthCheckers = healthCheckers ?? throw new ArgumentNullException(nameof(healthCheckers));
            _storedResults = new ConcurrentDictionary<IServiceHealthChecker, ServiceHealthCheckResult>();
            _tasks = new Dictionary<IServiceHealthChecker, Task>();
        }

        public void Start(CancellationToken token = default(CancellationToken))
        {
            if (_isRunning)
            {
                return;
            }

            foreach (var checker in _healthCheckers)
            {
                // RunHealthCheckLoopAsync runs synchronously up to its first await and then
                // returns its task, so the loops start here without being awaited. A checker
                // listed twice makes Dictionary.Add throw ArgumentException.
                _tasks.Add(checker, RunHealthCheckLoopAsync(checker, token));
            }

            _isRunning = true;
        }

        public IEnumerable<ServiceHealthCheckResult> GetResults()
        {
            // The query is lazy: each enumeration re-reads the stored results, in the order of the
            // checker list.
            return _healthCheckers.Select(checker => GetResult(checker));
        }

        private ServiceHealthCheckResult GetResult(IServiceHealthChecker checker)
        {
            var taskFound = _tasks.TryGetValue(checker, out var checkTask);

            // A checker with no task (Start not called yet) or no stored result (first check still
            // running) gets a new Undetermined result instead.
            if (!_storedResults.TryGetValue(checker, out var storedResult) || !taskFound)
            {
                return GetUndeterminedResult(checker, ResultNotFoundMessage);
            }

            // This writes to the stored instance itself, so each read reports whether the loop is
            // running, faulted or canceled at that moment.
            storedResult.TaskStatus = checkTask.Status;
            return storedResult;
        }

        private async Task RunHealthCheckLoopAsync(IServiceHealthChecker checker, CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                ServiceHealthCheckResult result;

                try
                {
                    result = await checker.CheckHealthAsync(token).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // An exception from the checker does not end the loop. It is recorded as an
                    // Undetermined result that carries the exception message.
                    result = GetUndeterminedResult(checker, ex.Message);
                }

                // Writing to a ConcurrentDictionary is atomic
                _storedResults.AddOrUpdate(checker, result, (key, oldValue) => result);

                // If the token is cancelled during the delay, Task.Delay throws. That ends the
                // loop and leaves its task Canceled.
                await Task.Delay(checker.HealthCheckInterval, token).ConfigureAwait(false);
            }
        }

        private ServiceHealthCheckResult GetUndeterminedResult(IServiceHealthChecker checker, string errorMessage)
        {
            // The -1 SubStatusCode marks results the collector made itself. Checkers report 200 or
            // 521.
            return new ServiceHealthCheckResult
            {
                Product = checker.Product,
                Status = ServiceHealthStatus.Undetermined,
                SubStatusCode = -1,
                TimestampUtc = DateTime.UtcNow,
                LastErrorMessage = errorMessage,
            };
        }
    }
}
