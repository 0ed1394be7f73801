/*
 * Adds ambient properties to a trace context through the single ITcModifier instance exposed as
 * TcModifier. GlobalProps holds one process-wide dictionary, TaskProps holds a dictionary per
 * async flow, and ModifyTc appends both.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    public sealed class StaticContext : ITcModifier
    {
        public static ITcModifier TcModifier { get; private set; } = new StaticContext();

        private static Dictionary<string, Object> _globalProps;

        public static Dictionary<string, Object> GlobalProps
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _globalProps; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                _globalProps = value;
            }
        }

        /// <summary>
        /// AsyncLocal carries a value into work started from the flow that set it, but not back to
        /// the parent flow. The dictionary is held by reference, so a change made to it is seen by
        /// every flow that shares it.
        /// </summary>
        private static readonly AsyncLocal<Dictionary<string, Object>> _taskProps = new AsyncLocal<Dictionary<string, Object>>();

        public static Dictionary<string, Object> TaskProps
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            get { return _taskProps.Value; }
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            set
            {
                _taskProps.Value = value;
            }
        }

        private StaticContext() { }

        TC ITcModifier.ModifyTc(TC traceContext)
        {
            // Global properties are added before task properties. Either one is skipped when it is
            // null.
            if (_globalProps != null) traceContext.Add(_globalProps);

            var taskProps = TaskProps;
            if (taskProps != null) traceContext.Add(taskProps);

            return traceContext;
        }
    }
}
