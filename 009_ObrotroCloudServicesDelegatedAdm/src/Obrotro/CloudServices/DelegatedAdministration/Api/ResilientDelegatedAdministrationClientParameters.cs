/*
 * Holds the settings a resilient client uses to reach the service: a required preferred address,
 * fallback addresses, and failover, break and sampling values. The constructor rejects a null
 * address argument, copies the fallbacks into a list and fills in defaults for break duration,
 * violation count, the enabled flag and failover status codes. FailureThreshold,
 * MinimumThroughput, SampleDuration and UseDistinctStrategy keep their type defaults until set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Obrotro.CloudServices.Resilience.FaultHandling.Client;
using Obrotro.CloudServices.Resilience.FaultHandling.Http.Strategy;

namespace Obrotro.CloudServices.DelegatedAdministration.Api
{

  /// <inheritdoc />
  public sealed class ResilientDelegatedAdministrationClientParameters : IResilientServiceClientParameters, IResiliencyStrategyPolicy
	{
    /// <summary>
    /// Shared by every instance. ArraySegment wraps this array without copying it, so the array
    /// must not be changed.
    /// </summary>
    private static readonly HttpStatusCode[] DefaultFailOverStatusCodes = { HttpStatusCode.InternalServerError, HttpStatusCode.ServiceUnavailable };

    /// <summary>
    /// Construct resilient client
    /// </summary>
    /// <param name="preferredUri">preferred uri to connect to</param>
    /// <param name="fallbackUris">alternate addresses that can serve requests</param>
    public ResilientDelegatedAdministrationClientParameters(Uri preferredUri, IEnumerable<Uri> fallbackUris)
    {
      PreferredUri = preferredUri ?? throw new ArgumentNullException(nameof(preferredUri));
      // ToList takes a one-time copy, so later changes to the caller's collection do not reach
      // FallbackUris. An empty sequence is accepted.
      FallbackUris = (fallbackUris ?? throw new ArgumentNullException(nameof(fallbackUris))).ToList();

      BreakDuration = TimeSpan.FromMinutes(5);
      AllowedViolationCount = 10;
      Enabled = true;
      // By default, only 500 and 503 responses count for failover.
      FailOverStatusCodes = new ArraySegment<HttpStatusCode>(DefaultFailOverStatusCodes);
    }

    /// <inheritdoc />
    public int AllowedViolationCount { get; set; }

    /// <inheritdoc />
    public TimeSpan BreakDuration { get; set; }

    /// <inheritdoc />
    public bool Enabled { get; set; }

    /// <inheritdoc />
    public IReadOnlyList<HttpStatusCode> FailOverStatusCodes { get; set; }

    /// <inheritdoc />
    public double FailureThreshold { get; set; }
    
    /// <inheritdoc />
    public IReadOnlyList<Uri> FallbackUris { get; set; }

    /// <inheritdoc />
    public int MinimumThroughput { get; set; }

    /// <inheritdoc />
    public TimeSpan SampleDuration { get; set; }

    /// <inheritdoc />
    public Uri PreferredUri { get; set; }

    /// <inheritdoc />
    public bool UseDistinctStrategy { get; set; }
	}
}
