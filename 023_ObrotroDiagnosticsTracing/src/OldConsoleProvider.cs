/*
 * Writes trace messages to the console, printing error-level categories in red and warnings in
 * yellow. Every Trace* overload, formatted or plain, with or without a trace context, ends in one
 * of two InternalWrite methods. They build a "[module] [category] message" line in a thread-static
 * StringBuilder and pass it, with the category index, to the method that picks the colour and
 * prints. InitializeProvider reads the "synchronized" attribute once, defaulting to true, to
 * decide whether printing takes the shared Sync lock. OnHandleRecord formats captured CDF records
 * on its own path, and formatting failures on these paths are reported to TraceModules.System
 * rather than thrown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Obrotro.Diagnostics.Tracing
{
	/// <summary>
	/// LVP provider which overides NetConsoleProvider.OnHandleRecord and writes to System.Console
	/// instead of Debug.WriteLine
	/// </summary>
	public class OldConsoleProvider : CtxTraceListener,
		ITraceProvider, ITraceProviderInfo, ICdfProviderBackend, ICdfCaptureTraceRecordHandler, ITraceWriter
	{
		/// <summary>
		/// Constant <b><c>synchronized</c></b> for optional attribute specifying whether 
		/// or not this trace provider should be synchronized.
		/// </summary>	
		/// <value>
		/// Defaults to <c>true</c>.
		/// </value>	
		public const string SynchronizedAttribute = "synchronized";

		/// <summary>
		/// Gets a sync object for synchronizing calls to System.Console.
		/// </summary>
		public static readonly object Sync = typeof(OldConsoleProvider);

		/// <summary>
		/// Synchronized flag.
		/// </summary>
		private bool m_isSynchronized;


		#region ITraceWriter implemenation

		/// <inheritdoc	/>
		void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{
			// The time, thread id and processor number arguments are not used; only the category,
			// context and message reach the console line.
			InternalWrite(TraceCategory.Verbose, traceContext, message);
		}

		/// <inheritdoc	/>
		void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{
			InternalWrite(TraceCategory.Information, traceContext, message);
		}

		/// <inheritdoc	/>
		void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{
			InternalWrite(TraceCategory.Warning, traceContext, message);
		}

		/// <inheritdoc	/>
		void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{
			InternalWrite(TraceCategory.Error, traceContext, message);
		}
		#endregion

		#region ITraceProvider implementation
		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(string message)
		{
			InternalWrite(TraceCategory.Verbose, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(string format, params object[] args)
		{
			// String.Format uses the invariant culture, so numbers and dates in args print the
			// same under any thread culture. Formatting happens before InternalWrite's try block,
			// so a FormatException from a bad format string reaches the caller.
			InternalWrite(TraceCategory.Verbose, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(string message)
		{
			InternalWrite(TraceCategory.Information, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(string format, params object[] args)
		{
			InternalWrite(TraceCategory.Information, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(string message)
		{
			InternalWrite(TraceCategory.Warning, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(string format, params object[] args)
		{
			InternalWrite(TraceCategory.Warning, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(string message)
		{
			InternalWrite(TraceCategory.Error, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(string format, params object[] args)
		{
			InternalWrite(TraceCategory.Error, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit([CallerMemberName] String message = "")
		{
			// Called with no argument, CallerMemberName fills message with the calling member's
			// name, so a call from a method named Start writes "Start" as the message.
			InternalWrite(TraceCategory.EntryExit, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit(string format, params object[] args)
		{
			InternalWrite(TraceCategory.EntryExit, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(string message)
		{
			InternalWrite(TraceCategory.Performance, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(string format, params object[] args)
		{
			InternalWrite(TraceCategory.Performance, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		#endregion

		#region ITraceProvider TC implementation

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(TC traceContext, string message)
		{
			InternalWrite(TraceCategory.Verbose, traceContext, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(TC traceContext, string format, params object[] args)
		{
			InternalWrite(TraceCategory.Verbose, traceContext, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(TC traceContext, string message)
		{
			InternalWrite(TraceCategory.Information, traceContext, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(TC traceContext, string format, params object[] args)
		{
			InternalWrite(TraceCategory.Information, traceContext, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(TC traceContext, string message)
		{
			InternalWrite(TraceCategory.Warning, traceContext, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(TC traceContext, string format, params object[] args)
		{
			InternalWrite(TraceCategory.Warning, traceContext, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(TC traceContext, string message)
		{
			InternalWrite(TraceCategory.Error, traceContext, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(TC traceContext, string format, params object[] args)
		{
			InternalWrite(TraceCategory.Error, traceContext, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit(TC traceContext, [CallerMemberName] String message = "")
		{
			InternalWrite(TraceCategory.EntryExit, traceContext, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit(TC traceContext, string format, params object[] args)
		{
			InternalWrite(TraceCategory.EntryExit, traceContext, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(TC traceContext, string message)
		{
			InternalWrite(TraceCategory.Performance, traceContext, message);
		}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(TC traceContext, string format, params object[] args)
		{
			InternalWrite(TraceCategory.Performance, traceContext, String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
		}

		#endregion

		/// <inheritdoc	/>
		public override bool IsThreadSafe
		{
			// Reflects the flag cached by InitializeProvider; it stays false until that has run.
			get { return m_isSynchronized; }
		}

		/// <inheritdoc	/>
		public virtual void OnHandleRecord(ICdfTraceRecord traceRecord)
		{
			try
			{
				// The line starts with the module name and record class in brackets, so module M,
				// class C and message "x" give "[M] [C] x".
				StringBuilder sb = ThreadStaticStringBuilder.GetLocal("[", 512).Append(traceRecord.ModuleName).Append("] [");
				sb.Append(traceRecord.Class.ToString()).Append("] ").Append(traceRecord.Message);
				// A non-zero Line marks a record that carries a source location. Method, file,
				// line and any comment then share one bracketed suffix, e.g. " [Method=Run,
				// File=a.cs, Line=42]". Without a line, only a non-null comment is bracketed.
				if (traceRecord.Line != 0)
				{
					sb.Append(" [");
					sb.Append("Method="); sb.Append(traceRecord.Method);
					sb.Append(", File="); sb.Append(traceRecord.File);
					sb.Append(", Line="); sb.Append(traceRecord.Line);
					if (traceRecord.Comment != null)
					{
						sb.Append(", ");
						sb.Append(traceRecord.Comment);
					}
					sb.Append(']');
				}
				else if (traceRecord.Comment != null)
				{
					sb.Append(" [");
					sb.Append(traceRecord.Comment);
					sb.Append(']');
				}
				// Turns the builder taken by GetLocal above into the final string, so the console
				// calls below work on a plain string.
				string message = ThreadStaticStringBuilder.ReleaseLocalToString(sb);
				// Colour is set and reset around each WriteLine here, but this path never takes
				// the Sync lock, whatever m_isSynchronized holds.
				switch (traceRecord.Class)
				{
					case CdfClass.Error:
						System.Console.ForegroundColor = System.ConsoleColor.Red;
						System.Console.WriteLine(message);
						System.Console.ResetColor();
						break;
					case CdfClass.Warning:
						System.Console.ForegroundColor = System.ConsoleColor.Yellow;
						System.Console.WriteLine(message);
						System.Console.ResetColor();
						break;
					default:
						System.Console.WriteLine(message);
						break;
				}
			}
			catch (Exception e)
			{
				// Any exception raised while building or printing the record, for example by a
				// null traceRecord, is written as an error on the system trace module instead of
				// propagating.
				TraceModules.System.TraceError(e.ToString());
			}
		}

		/// <inheritdoc	/>
		public override void ListenerWrite(System.Diagnostics.TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
		{
			// This signature must always be called from a controlling provider that can provide the given state.
			InitializeListenerIfNeeded();
			// Uses the plain overload, so listener output carries no trace context suffix.
			InternalWrite(traceCategory, message);
		}

		private void InternalWrite(TraceCategory traceCategory, string message)
		{
			try
			{
				StringBuilder sb = ThreadStaticStringBuilder.GetLocal("[", 512);
				// An empty module name drops the module segment, so the line reads "[category]
				// message" instead of "[module] [category] message".
				if (m_moduleName.Length > 0)
				{
					sb.Append(m_moduleName);
					sb.Append("] [");
				}
				sb.Append(traceCategory.Name);
				sb.Append("] ");
				sb.Append(message);
				InternalWrite(traceCategory.Index, ThreadStaticStringBuilder.ReleaseLocalToString(sb));
			}
			catch (Exception e)
			{
				TraceModules.System.TraceError(e.ToString());
			}
		}

		private void InternalWrite(TraceCategory traceCategory, TC traceContext, string message)
		{
			try
			{
				StringBuilder sb = ThreadStaticStringBuilder.GetLocal("[", 512);
				if (m_moduleName.Length > 0)
				{
					sb.Append(m_moduleName);
					sb.Append("] [");
				}
				sb.Append(traceCategory.Name);
				sb.Append("] ");
				sb.Append(message);
				sb.Append(" [");
				// The context follows the message as a bracketed suffix, e.g. "[mod] [category]
				// msg [ctx]", after TC.EscapeMetadata has been applied to its string form.
				sb.Append(TC.EscapeMetadata(traceContext.InternalToString()));
				sb.Append(']');
				InternalWrite(traceCategory.Index, ThreadStaticStringBuilder.ReleaseLocalToString(sb));
			}
			catch (Exception e)
			{
				TraceModules.System.TraceError(e.ToString());
			}
		}

		/// <summary>
		/// Colour depends only on how the index compares with Warning's index: lower indices print
		/// red, higher ones plain, and the exact Warning index yellow. The locked and unlocked
		/// branches are otherwise identical.
		/// </summary>
		private void InternalWrite(int categoryIndex, string message)
		{
			if (m_isSynchronized)
			{
				// Sync is the static Type object of this class, shared by every instance, so all
				// synchronized providers serialize the colour change, write and reset against one
				// another.
				lock (Sync)
				{
					if (categoryIndex < TraceCategory.Warning.Index)
					{
						System.Console.ForegroundColor = System.ConsoleColor.Red;
						System.Console.WriteLine(message);
						System.Console.ResetColor();
					}
					else if (categoryIndex > TraceCategory.Warning.Index)
					{
						System.Console.WriteLine(message);
					}
					else
					{
						System.Console.ForegroundColor = System.ConsoleColor.Yellow;
						System.Console.WriteLine(message);
						System.Console.ResetColor();
					}
				}
			}
			else
			{
				if (categoryIndex < TraceCategory.Warning.Index)
				{
					System.Console.ForegroundColor = System.ConsoleColor.Red;
					System.Console.WriteLine(message);
					System.Console.ResetColor();
				}
				else if (categoryIndex > TraceCategory.Warning.Index)
				{
					System.Console.WriteLine(message);
				}
				else
				{
					System.Console.ForegroundColor = System.ConsoleColor.Yellow;
					System.Console.WriteLine(message);
					System.Console.ResetColor();
				}
			}
		}

		/// <summary>
		/// Creates a trace provider.
		/// </summary>
		/// <param name="name">Name of provider.</param>
		/// <param name="isSynchronized">Indicates whether provider is synchronized.</param>
		/// <returns>The created provider.</returns>
		public static OldConsoleProvider Create(string name, bool isSynchronized = true)
		{
			// Check whether a provider has been created previously
			CtxTraceListener tracer;
			// An already registered listener under this name is cast and returned as is, and
			// isSynchronized is then ignored. The cast throws InvalidCastException if the name
			// belongs to a listener of another type.
			if (LookupInstance<CtxTraceListener>(name, out tracer))
			{
				return (OldConsoleProvider)tracer;
			}

			// Create a new provider
			OldConsoleProvider provider = new OldConsoleProvider(name);
			// The flag travels as a setting string, "True" or "False" from bool.ToString, which
			// InitializeProvider compares back against Boolean.TrueString.
			SettingGetterContext context = new SettingGetterContext(provider, default(SettingGetter)
				.With(OldConsoleProvider.SynchronizedAttribute, isSynchronized.ToString()));
			// Passing false initializes the instance as a provider rather than a listener.
			provider.InitializeProvider(context, false);
			return provider;
		}

		#region CtxTraceListener overrides

		/// <summary>
		/// Instantiates a default instance.
		/// </summary>
		public OldConsoleProvider()
			: base()
		{}

		/// <summary>
		/// Instantiates an instance.
		/// </summary>
		/// <param name="name">Name to use.</param>
		public OldConsoleProvider(string name)
			: base(name)
		{}

		/// <inheritdoc	/>
		protected override string[] GetSupportedAttributes()
		{
			// Only these two attributes are declared supported by this provider.
			return new string[] { EnabledAttribute, SynchronizedAttribute };
		}

		/// <inheritdoc	/>
		protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
		{
			// Trap null
			if (context == null)
			{
				// A null context is rejected before taking the lock, since the attribute lookup
				// below needs it.
				throw new ArgumentNullException("context");
			}

			// Locking SyncRoot and checking m_initialized makes a repeated or concurrent call
			// return the same instance without re-reading attributes.
			lock (this.SyncRoot)
			{
				if (m_initialized) { return this; }

				// Cache whether provider is synchronized
				string isSyn = context.GetAttribute(SynchronizedAttribute);
				// A missing attribute counts as "True", and the comparison ignores case, so "true"
				// or "TRUE" enable the lock while any other text, such as "yes" or "1", disables
				// it.
				m_isSynchronized = String.Equals(isSyn ?? Boolean.TrueString, Boolean.TrueString, StringComparison.OrdinalIgnoreCase);

				// Call base.
				base.InitializeProvider(context, isListener);
			}

			// The same instance is returned whether or not initialization ran on this call.
			return this;
		}

		#endregion

	}
}
