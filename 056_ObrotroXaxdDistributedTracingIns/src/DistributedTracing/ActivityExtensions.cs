using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Obrotro.Xaxd.DistributedTracing
{
    /// <summary>
    /// Reads a named header from a carrier (HTTP headers, message properties).
    /// </summary>
    public delegate bool TryGetValues<in TCarrier>(TCarrier carrier, string name, out IEnumerable<string> values);

    /// <summary>
    /// Transaction ids, exceptions and error status on activities.
    /// </summary>
    public static class ActivityExtensions
    {
        /// <summary>
        /// Header and baggage name of the transaction id.
        /// </summary>
        public const string TransactionIdName = "Obrotro-TransactionId";

        /// <summary>
        /// The transaction id set on this activity or a parent (from a header or
        /// IdGenerators.SetUniqueIdentifier); without one, the activity's trace id as a GUID.
        /// </summary>
        public static string TransactionId(this Activity activity)
        {
            var transactionId = activity.GetBaggageItem(TransactionIdName);
            if (transactionId != null)
            {
                return transactionId;
            }
            return activity.IdFormat == ActivityIdFormat.W3C
                ? Guid.ParseExact(activity.TraceId.ToHexString(), "N").ToString()
                : activity.RootId;
        }

        /// <summary>
        /// The transaction id as a GUID; null when it is not one.
        /// </summary>
        public static Guid? TransactionGuid(this Activity activity)
        {
            return Guid.TryParse(activity.TransactionId(), out var guid) ? guid : (Guid?)null;
        }

        /// <summary>
        /// True when there is no activity, or its transaction id was not given from outside.
        /// </summary>
        public static bool IsNullOrInternallyGenerated(this Activity activity)
        {
            return activity == null || activity.GetBaggageItem(TransactionIdName) == null;
        }

        /// <summary>
        /// Takes the transaction id from the carrier's Obrotro-TransactionId header, when present.
        /// </summary>
        public static void SetTransactionIdFromHeader<TCarrier>(this Activity activity, TCarrier carrier, TryGetValues<TCarrier> tryGetValues)
        {
            if (activity != null && tryGetValues(carrier, TransactionIdName, out var values))
            {
                var transactionId = values?.FirstOrDefault(value => !string.IsNullOrEmpty(value));
                if (transactionId != null)
                {
                    activity.SetBaggage(TransactionIdName, transactionId);
                }
            }
        }

        /// <summary>
        /// Records the exception as an "exception" event (type, message and, when asked, stack
        /// trace) and marks the activity failed with errorMessage, or the exception's message.
        /// </summary>
        public static Activity RecordException(this Activity activity, Exception exception, bool recordStackTrace = true, string errorMessage = null)
        {
            if (activity == null)
            {
                return null;
            }
            var tags = new ActivityTagsCollection
            {
                { "exception.type", exception.GetType().FullName },
                { "exception.message", exception.Message }
            };
            if (recordStackTrace)
            {
                tags.Add("exception.stacktrace", exception.ToString());
            }
            activity.AddEvent(new ActivityEvent("exception", default, tags));
            return activity.SetObrotroStatusError(errorMessage ?? exception.Message);
        }

        public static Activity RecordException(this Activity activity, Exception exception, string message)
        {
            return activity.RecordException(exception, true, message);
        }

        public static Activity SetObrotroStatusError(this Activity activity, string description)
        {
            return activity?.SetStatus(ActivityStatusCode.Error, description);
        }
    }

    /// <summary>
    /// Transaction ids given from outside (a caller's id, a job's id).
    /// </summary>
    public static class IdGenerators
    {
        /// <summary>
        /// Makes the id the transaction id of the current activity; with none running, of a new
        /// activity started for the calling flow.
        /// </summary>
        public static void SetUniqueIdentifier(string transactionIdentifier)
        {
            var activity = Activity.Current ?? new Activity("Obrotro.Transaction").Start();
            activity.SetBaggage(ActivityExtensions.TransactionIdName, transactionIdentifier);
        }

        /// <summary>
        /// The 16 bytes of a GUID, set as that GUID's text.
        /// </summary>
        public static void SetUniqueIdentifier(byte[] transactionIdentifier)
        {
            SetUniqueIdentifier(new Guid(transactionIdentifier).ToString());
        }
    }

    /// <summary>
    /// The remote parent an incoming request names in its traceparent and tracestate headers.
    /// </summary>
    public static class ActivityContextFactory
    {
        public static ActivityContext Create<TCarrier>(TCarrier carrier, TryGetValues<TCarrier> tryGetValues)
        {
            if (!tryGetValues(carrier, "traceparent", out var parents))
            {
                return default;
            }
            var traceState = tryGetValues(carrier, "tracestate", out var states) && states != null ? string.Join(",", states) : null;
            return ActivityContext.TryParse(parents?.FirstOrDefault(), traceState, true, out var context) ? context : default;
        }
    }

    /// <summary>
    /// Activities of one component, named after the assembly of the type given.
    /// </summary>
    public sealed class ObrotroActivitySource
    {
        private readonly ActivitySource m_source;

        public ObrotroActivitySource(Type type)
        {
            var assemblyName = type.Assembly.GetName();
            m_source = new ActivitySource(assemblyName.Name, assemblyName.Version?.ToString());
        }

        /// <summary>
        /// Null when nothing listens to this source.
        /// </summary>
        public Activity StartActivity(string name, ActivityKind kind = ActivityKind.Internal)
        {
            return m_source.StartActivity(name, kind);
        }
    }

    public static class ActivityHelper
    {
        /// <summary>
        /// Runs the using block with no current activity, so work started there is not a child of
        /// it; the activity is current again on dispose.
        /// </summary>
        public static IDisposable HideCurrentActivity()
        {
            var hidden = Activity.Current;
            Activity.Current = null;
            return new Restore(hidden);
        }

        private sealed class Restore : IDisposable
        {
            private readonly Activity m_activity;

            public Restore(Activity activity)
            {
                m_activity = activity;
            }

            public void Dispose()
            {
                Activity.Current = m_activity;
            }
        }
    }
}
