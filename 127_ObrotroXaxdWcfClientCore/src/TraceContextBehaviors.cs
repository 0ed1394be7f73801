/*
 * Adds the current Activity's W3C trace context as SOAP headers to outgoing WCF client requests.
 * One shared inspector does the work, and both an endpoint behaviour attribute and a contract
 * behaviour attribute register that same instance in the client runtime's inspector list. The
 * inspector has no instance fields and reads Activity.Current on every send, so one object serves
 * every client it is added to.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf
{
    /// <summary>
    /// Sends the current activity's W3C trace context with every call: SOAP headers "traceparent" and
    /// "tracestate" in namespace https://www.w3.org/TR/trace-context/. A call that already carries a
    /// traceparent (given by the caller) keeps it; without a current activity nothing is added.
    /// </summary>
    public sealed class TraceContextMessageInspector : IClientMessageInspector
    {
        /// <summary>
        /// Both headers are created in this namespace, and the duplicate check looks for
        /// traceparent only here, so a caller's traceparent in another namespace does not count as
        /// present.
        /// </summary>
        public const string HeaderNamespace = "https://www.w3.org/TR/trace-context/";

        /// <summary>
        /// Shared by both behaviour attributes, so every client they configure runs this same
        /// object.
        /// </summary>
        public static readonly TraceContextMessageInspector Instance = new TraceContextMessageInspector();

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            Activity activity = Activity.Current;
            // Only W3C-format ids are sent, because traceparent carries activity.Id unchanged; an
            // activity using the hierarchical id format adds nothing.
            if (activity == null || activity.IdFormat != ActivityIdFormat.W3C
                || request.Headers.FindHeader("traceparent", HeaderNamespace) >= 0)
            {
                return null;
            }

            // In W3C format activity.Id is already the whole traceparent value (version, trace id,
            // span id, flags), so it goes in as is.
            request.Headers.Add(MessageHeader.CreateHeader("traceparent", HeaderNamespace, activity.Id));
            // tracestate is optional; a null or empty TraceStateString adds no header.
            if (!string.IsNullOrEmpty(activity.TraceStateString))
            {
                request.Headers.Add(MessageHeader.CreateHeader("tracestate", HeaderNamespace, activity.TraceStateString));
            }

            // No correlation state is returned because AfterReceiveReply reads nothing from the
            // reply.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }
    }

    /// <summary>Endpoint behaviour that adds <see cref="TraceContextMessageInspector"/> to a client.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class TraceContextEndpointBehaviorAttribute : Attribute, IEndpointBehavior
    {
        public static readonly TraceContextEndpointBehaviorAttribute Instance = new TraceContextEndpointBehaviorAttribute();

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // WCF calls this while building the client runtime, so the inspector is in place
            // before the first request.
            clientRuntime.ClientMessageInspectors.Add(TraceContextMessageInspector.Instance);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}

namespace Obrotro.Xaxd.DistributedTracing.Instrumentation.Wcf.Client
{
    /// <summary>Contract behaviour that adds the trace-context inspector to every client of the contract.</summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public sealed class TraceContextContractBehaviorAttribute : Attribute, IContractBehavior
    {
        public static readonly TraceContextContractBehaviorAttribute Instance = new TraceContextContractBehaviorAttribute();

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // This is the same instance the endpoint behaviour adds, so a client with both
            // behaviours runs it twice; the second pass finds the traceparent already present and
            // returns without adding anything.
            clientRuntime.ClientMessageInspectors.Add(Wcf.TraceContextMessageInspector.Instance);
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }
    }
}
