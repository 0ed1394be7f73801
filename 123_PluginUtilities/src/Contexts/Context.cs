using System;
using System.Threading;

namespace PluginUtilities.Contexts
{
    /// <summary>
    /// Stores in the current thread context any metadata associated with the calling action,
    /// such as the action type such as New or Update PS SDK BMProvScheme.
    /// </summary>
    public static class Context
    {
        public static IProvisioningContext CurrentContext => LocalContext.Value;
           
        /// <summary>
        /// AsyncLocal carries the value across awaits and into tasks started inside the call, not
        /// just on the current thread.
        /// </summary>
        private static readonly AsyncLocal<IProvisioningContext> LocalContext = new AsyncLocal<IProvisioningContext>();

        /// <summary>
        /// Invoke a function with known metadata associated with the thread context
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="provisioningContext"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static T InvokeWithContext<T>(IProvisioningContext provisioningContext, Func<T> func)
        {
            // This replaces any outer context for the duration of the call, and the finally block
            // restores it, so nested calls leave the outer call with its own context.
            var previousContext = LocalContext.Value;
            LocalContext.Value = provisioningContext;
            try
            {
                return func.Invoke();
            }
            finally
            {
                // Restoring even on exception stops a pooled thread or later continuation from
                // seeing a stale action.
                LocalContext.Value = previousContext;
            }        
        }

        /// <summary>
        /// Invoke a function with specific ProvisioningAction Action
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static T InvokeWithAction<T>(ProvisioningAction action, Func<T> func)
        {
            var ctx = new ProvisioningContext {Action = action};
            return InvokeWithContext<T>(ctx, func);
        }

        /// <summary>
        /// Test if the ProvisioningAction is executing in the current context
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        /// <example>
        ///    Context.IsCurrentAction(ProvisioningAction.New) returns true if the current action context is ProvisioningAction.New
        /// </example>
        public static bool IsCurrentAction(ProvisioningAction action)
        {
            // With no context set, CurrentContext is null and the lifted comparison is false for
            // every action, including None.
            return action == CurrentContext?.Action;
        }

        private static void RemoveContext()
        {
            LocalContext.Value = null;
        }        
    }
}
