using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

/// <summary>
/// This class enables the DataStore Client logging to be sent through an ILogger instance
/// </summary>
public class LoggerToILogInstance : ILogInstance
{
    /// <summary>
    /// The ILogger instance to send logs to
    /// </summary>
    private readonly ILogger _logger;


    /// <inheritdoc />
    public string TransactionId { get; }

    /// <summary>
    /// Create an instance of an LoggerToInstance
    /// </summary>
    /// <param name="logger">An instance of an ILogger</param>
    /// <param name="transactionId">An optional transaction Id that we should use</param>
    public LoggerToILogInstance(ILogger logger, string transactionId)
    {
        // A null logger fails here rather than on the first log call; a null transaction id is
        // accepted and kept as is.
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        TransactionId = transactionId;
    }

    /// <inheritdoc />
    public void TraceEntryExit(string traceMessage, params object[] args)
    {
        // Entry and exit traces go to Trace, the lowest level, so they are dropped unless the host
        // enables it.
        _logger.LogTrace(traceMessage, args);
    }

    /// <inheritdoc />
    public void TraceMsg(string traceMessage, params object[] args)
    {
        _logger.LogInformation(traceMessage, args);
    }

    /// <inheritdoc />
    public void TraceErr(string traceMessage, params object[] args)
    {
        _logger.LogError(traceMessage, args);
    }

    /// <inheritdoc />
    public void TracePerformance(string traceMessage, params object[] args)
    {
        // Performance traces share the Information level with TraceMsg, so the two can only be
        // told apart by their message text.
        _logger.LogInformation(traceMessage, args);
    }
}
