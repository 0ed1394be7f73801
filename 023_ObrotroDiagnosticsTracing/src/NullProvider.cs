using System;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
	/// <summary>
	/// A trace provider which discards all data sent to it.
	/// </summary>
	[Serializable]
	public class NullProvider : ITraceProvider, ITraceProviderInfo, ITraceWriter
	{
		#region ITraceProviderWriter implemenation

		/// <inheritdoc	/>
		void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{}

		/// <inheritdoc	/>
		void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{}

		/// <inheritdoc	/>
		void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{}

		/// <inheritdoc	/>
		void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
		{}

		#endregion

		#region Constructors

		/// <summary>
		/// Create a trace provider with an empty module name.
		/// </summary>
		/// <remarks>
		/// <para>The module <see cref="Guid"/> is derived using SHA1 from the empty module name.</para>
		/// </remarks>
		public NullProvider()
		{
			// An empty name is allowed here, so every parameterless instance ends up with the same
			// derived identifier.
			this.ModuleName = "";
			// The name is hashed to an identifier, so the same name always yields the same value,
			// including across processes.
			this.ModuleGuid = Rfc4122.GenerateGuidFromName(this.ModuleName).ToString();
		}

		/// <summary>
		/// Create a trace provider using the existing registry value.
		/// </summary>
		/// <remarks>
		/// <para>The registry key to be used for the ModuleGuid value should be stored in the <see cref="CdfRegistry.ModuleKeyRoot"/> fixed key.</para>
		/// <para>If there is no value to be found, a <see cref="Guid"/> is derived using SHA1 from the moduleName.</para>
		/// </remarks>
		/// <param name="moduleName">The name of the module.</param>
		public NullProvider(string moduleName)
		{
			// A null name is rejected before the registry lookup, so that lookup and the hash
			// never see null.
			this.ModuleName = moduleName ?? throw new System.ArgumentNullException("moduleName");
			// A stored registry value takes precedence over the derived one, which lets a module
			// keep a fixed identifier.
			string guid = CdfRegistry.TryGetModuleGuidFromRegistry(moduleName);
			// The name-derived identifier is used only when the registry has no value for this
			// module.
			if(null == guid) {
				guid = Rfc4122.GenerateGuidFromName(this.ModuleName).ToString();
			}
			this.ModuleGuid = guid;
		}

		/// <summary>
		/// Create a trace provider using the supplied <see cref="Guid"/> for this instance.
		/// </summary>
		/// <param name="moduleName">Descriptive name for the trace provider</param>
		/// <param name="moduleGuid">String representation of the instance's <see cref="Guid"/>.</param>
		public NullProvider(string moduleName, string moduleGuid)
		{
			// Both arguments are stored as given, and only null is rejected; the identifier string
			// is never parsed or validated here.
			this.ModuleName = moduleName ?? throw new System.ArgumentNullException("moduleName");
			this.ModuleGuid = moduleGuid ?? throw new System.ArgumentNullException("moduleGuid");
		}
		#endregion

		/// <inheritdoc	/>
		public string ModuleName { get; private set; }

		/// <inheritdoc	/>
		public string ModuleGuid { get; private set; }

		#region ITraceProvider implementation
		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit([CallerMemberName] String message = "")
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit(string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(string format, params object[] args)
		{}

		#endregion

		#region ITraceProvider TC implementation
		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(TC traceContext, string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceVerbose(TC traceContext, string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(TC traceContext, string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceInformation(TC traceContext, string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(TC traceContext, string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceWarning(TC traceContext, string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(TC traceContext, string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceError(TC traceContext, string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit(TC traceContext, [CallerMemberName] String message = "")
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TraceEntryExit(TC traceContext, string format, params object[] args)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(TC traceContext, string message)
		{}

		/// <inheritdoc	/>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void TracePerformance(TC traceContext, string format, params object[] args)
		{}

		#endregion
	}

}
