using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// A CDF Provider that supports debug tracing via the <see cref="Debugger"/> class.
    /// </summary>
    public class DebugProvider : CtxTraceListener, ITraceProvider
    {
        /// <summary>
        /// Initializes an instance of the <see cref="DebugProvider"/> class.
        /// </summary>
        public DebugProvider()
        {
        }


        /// <summary>
        /// Initializes an instance of the <see cref="DebugProvider"/> class.
        /// </summary>
        /// <param name="name">The provider name.</param>
        public DebugProvider(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DebugProvider"/> class.
        /// </summary>
        /// <param name="name">The provider name.</param>
        /// <returns>The <see cref="DebugProvider"/> instance related to <paramref name="name"/>.</returns>
        public static DebugProvider Create(string name)
        {
            // An instance already registered under this name is returned as is, so a second Create
            // with the same name never builds a new provider. The cast throws InvalidCastException
            // if that name is held by a listener of another type.
            if (LookupInstance(name, out CtxTraceListener provider))
            {
                return (DebugProvider)provider;
            }

            // A null SettingGetter is passed below, so every setting the base initialization reads
            // is left to TraceProviderFactory's own lookup for this provider.
            var prv = new DebugProvider(name);
            var settingGetterContext = new SettingGetterContext(prv, null);
            // false tells the base this instance is created as a provider rather than as a
            // listener; ListenerWrite still calls InitializeListenerIfNeeded before writing.
            prv.InitializeProvider(settingGetterContext, false); // assume by default that this TraceListener is ready to use
            return prv;
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            // The message is written unchanged, so a null message yields a line that ends right
            // after the category tag.
            InternalWrite(TraceCategory.Verbose, message);
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            // The invariant culture keeps numbers and dates formatted the same on every machine. A
            // format string that does not match args throws FormatException here, outside the try
            // block in InternalWrite, so it reaches the caller.
            InternalWrite(TraceCategory.Verbose, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            InternalWrite(TraceCategory.Information, message);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Information, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            InternalWrite(TraceCategory.Warning, message);
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Warning, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            InternalWrite(TraceCategory.Error, message);
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Error, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName]string message = "")
        {
            // With no argument, CallerMemberName makes the message the name of the calling member,
            // so a bare TraceEntryExit() logs where it was called from.
            InternalWrite(TraceCategory.EntryExit, message);
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            // Unlike the single-string overload, no caller name is filled in here; the message is
            // only the formatted text.
            InternalWrite(TraceCategory.EntryExit, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            InternalWrite(TraceCategory.Performance, message);
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            InternalWrite(TraceCategory.Performance, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            // A null traceContext makes InternalWrite throw on InternalToString, which is
            // swallowed there, so the line is silently dropped.
            InternalWrite(TraceCategory.Verbose, traceContext, message);
        }

        /// <summary>
        /// Writes a verbose message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Verbose, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Information, traceContext, message);
        }

        /// <summary>
        /// Writes an information message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Information, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Warning, traceContext, message);
        }

        /// <summary>
        /// Writes a warning message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Warning, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Error, traceContext, message);
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Error, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName]string message = "")
        {
            // As in the overload without a context, CallerMemberName supplies the calling member's
            // name when no message is given.
            InternalWrite(TraceCategory.EntryExit, traceContext, message);
        }

        /// <summary>
        /// Writes an entry/exit message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.EntryExit, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="message">The message to write.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            InternalWrite(TraceCategory.Performance, traceContext, message);
        }

        /// <summary>
        /// Writes a performance message.
        /// </summary>
        /// <param name="traceContext">The <see cref="TC"/> associated with the message.</param>
        /// <param name="format">A composite format string.</param>
        /// <param name="args">An object array that contains zero or more objects to format.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            InternalWrite(TraceCategory.Performance, traceContext, string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// A trace method.
        /// </summary>
        /// <param name="eventCache">The event cache.</param>
        /// <param name="source">The provider name.</param>
        /// <param name="traceCategory">The trace category.</param>
        /// <param name="message">The message to write.</param>
        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            // Every failure, including a failed lazy initialization, is swallowed, so tracing
            // never throws into the code being traced.
            try
            {
                // The listener path may be reached before InitializeProvider has run, so
                // initialization is forced before m_moduleName is read.
                InitializeListenerIfNeeded();
                // The builder is per thread and starts out holding "[", which opens the module
                // tag. ReleaseLocalToString must be called before this thread asks for it again,
                // or that call would reuse a builder still in use.
                var builder = ThreadStaticStringBuilder.GetLocal("[", 512);
                builder.Append(m_moduleName);
                builder.Append("] [");
                builder.Append(traceCategory.Name);
                builder.Append("] ");
                builder.Append(message);
                builder.Append(Environment.NewLine);
                // The resulting line reads "[module] [Category] message" plus a newline, for
                // example "[Net] [Warning] retry" for module Net. Level 0 and a null category are
                // handed to Debugger.Log as they are.
                Debugger.Log(0, null, ThreadStaticStringBuilder.ReleaseLocalToString(builder));
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// This builds the same line as ListenerWrite but skips InitializeListenerIfNeeded, so it
        /// depends on Create or InitializeProvider having already run.
        /// </summary>
        private void InternalWrite(TraceCategory traceCategory, string message)
        {
            try
            {
                var builder = ThreadStaticStringBuilder.GetLocal("[", 512);
                builder.Append(m_moduleName);
                builder.Append("] [");
                builder.Append(traceCategory.Name);
                builder.Append("] ");
                builder.Append(message);
                builder.Append(Environment.NewLine);
                Debugger.Log(0, null, ThreadStaticStringBuilder.ReleaseLocalToString(builder));
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The context is appended after the message inside its own brackets, for example "[Net]
        /// [Error] failed [ctx]".
        /// </summary>
        private void InternalWrite(TraceCategory traceCategory, TC traceContext, string message)
        {
            try
            {
                var builder = ThreadStaticStringBuilder.GetLocal("[", 512);
                builder.Append(m_moduleName);
                builder.Append("] [");
                builder.Append(traceCategory.Name);
                builder.Append("] ");
                builder.Append(message);
                builder.Append(" [");
                builder.Append(traceContext.InternalToString());
                builder.Append(']');
                builder.Append(Environment.NewLine);
                Debugger.Log(0, null, ThreadStaticStringBuilder.ReleaseLocalToString(builder));
            }
            catch
            {
                // ignored
            }
        }
    }
}
