/*
 * Accepts four kinds of trace output (entry and exit, messages, errors and performance), each as a
 * message string with params arguments.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public interface ILogInstance
    {
        public void TraceEntryExit(string traceMessage, params object[] args);
        public void TraceMsg(string traceMessage, params object[] args);
        public void TraceErr(string traceMessage, params object[] args);
        public void TracePerformance(string traceMessage, params object[] args);
    }
}
