using System;
using System.Collections.Generic;
using System.Net;

namespace Obrotro.CloudServices.Resilience.FaultHandling.Http.Strategy
{
    /// <summary>
    /// When a resilient client moves on to its next address, and the circuit-breaker figures that go
    /// with it.
    /// </summary>
    public interface IResiliencyStrategyPolicy
    {
        /// <summary>Violations allowed before the circuit opens.</summary>
        int AllowedViolationCount { get; }

        /// <summary>How long an open circuit stays open.</summary>
        TimeSpan BreakDuration { get; }

        /// <summary>False turns fail-over off: every call goes to the preferred address only.</summary>
        bool Enabled { get; }

        /// <summary>Response statuses that send the call on to the next address.</summary>
        IReadOnlyList<HttpStatusCode> FailOverStatusCodes { get; }

        /// <summary>Share of failed calls in a sample that opens the circuit.</summary>
        double FailureThreshold { get; }

        /// <summary>Calls a sample needs before its failure share counts.</summary>
        int MinimumThroughput { get; }

        /// <summary>Length of one sample.</summary>
        TimeSpan SampleDuration { get; }

        /// <summary>True keeps a separate strategy per address.</summary>
        bool UseDistinctStrategy { get; }
    }
}
