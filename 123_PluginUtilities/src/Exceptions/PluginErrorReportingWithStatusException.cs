using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginUtilities.Exceptions
{
    /// <summary>
    ///     Exception thrown when an operation fails but a status object with information
    ///     about the problem needs to be generated.
    /// </summary>
    [Serializable]
    public sealed class PluginErrorReportingWithStatusException : ManagedMachineException
    {
        /// <summary>
        /// Keys shared by GetObjectData and the serialization constructor; renaming one side only
        /// makes the other fail to find its entry.
        /// </summary>
        public const string ErrorCodeProperty = "ErrorCode";
        public const string ErrorStringSubstitutionsProperty = "ErrorStringSubstitutions";
        public const string RecommendationKeyProperty = "RecommendationKey";
        public const string RecommendationSubstitutionsProperty = "RecommendationSubstitutions";
        public const string EventSourceProperty = "EventSource";

        /// <summary>
        /// Only the full constructor sets these; the parameterless and two-argument constructors
        /// leave them null, and null lists are serialized as null.
        /// </summary>
        public string ErrorCode { get; set; }

        public IList<string> ErrorStringSubstitutions { get; set; }

        public string RecommendationKey { get; set; }

        public IList<string> RecommendationSubstitutions { get; set; }

        public string EventSource { get; set; }

        /// <summary>Default exception constructor.</summary>
        public PluginErrorReportingWithStatusException()
            : base()
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="description">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public PluginErrorReportingWithStatusException(string description, Exception innerException)
            : base(description, innerException)
        {
        }

        /// <summary>Base exception constructor.</summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="errorStringSubstitutions">Error substitution strings.</param>
        /// <param name="recommendationKey">Recommendation key.</param>
        /// <param name="recommendationSubstitutions">REcommendation substitution strings.</param>
        /// <param name="eventSource">Event source.</param>
        /// <param name="description">Error message string.</param>
        /// <param name="innerException">The inner exception reference.</param>
        public PluginErrorReportingWithStatusException(string errorCode, IList<string> errorStringSubstitutions, string recommendationKey, IList<string> recommendationSubstitutions, string eventSource, string description, Exception innerException = null)
            : base(description, innerException)
        {
            ErrorCode = errorCode;
            // Copies the caller's lists so later changes to them do not alter the exception; a
            // null list becomes an empty one.
            ErrorStringSubstitutions = new List<string>(errorStringSubstitutions ?? new List<string>());
            RecommendationKey = recommendationKey;
            RecommendationSubstitutions = new List<string>(recommendationSubstitutions ?? new List<string>());
            EventSource = eventSource;
        }

        /// <summary>Serialization constructor.</summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        private PluginErrorReportingWithStatusException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info != null)
            {
                ErrorCode = info.GetString(ErrorCodeProperty);
                // The stored value is read back as List<string>, so the properties must hold a
                // List<string> or null when serialized; the full constructor always stores
                // List<string>.
                ErrorStringSubstitutions = (List<string>)info.GetValue(ErrorStringSubstitutionsProperty, typeof(List<string>));
                RecommendationKey = info.GetString(RecommendationKeyProperty);
                RecommendationSubstitutions = (List<string>)info.GetValue(RecommendationSubstitutionsProperty, typeof(List<string>));
                EventSource = info.GetString(EventSourceProperty);
            }
        }

        /// <summary>
        /// Populates exception data to serialization infor store for.NET Remoting infrastructure.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first, then the five status values under the keys above.
            base.GetObjectData(info, context);
            info.AddValue(ErrorCodeProperty, ErrorCode, typeof(string));
            info.AddValue(ErrorStringSubstitutionsProperty, ErrorStringSubstitutions, typeof(IList<string>));
            info.AddValue(RecommendationKeyProperty, RecommendationKey, typeof(string));
            info.AddValue(RecommendationSubstitutionsProperty, RecommendationSubstitutions, typeof(IList<string>));
            info.AddValue(EventSourceProperty, EventSource, typeof(string));
        }
    }
}
