namespace Obrotro.Diagnostics.Tracing
{
	/// <summary>
	/// Routines for determining what platform we're running on.
	/// </summary>
	public static class Os {
		/// <summary>
		/// Value is <c>true</c> if the current platform is Windows.
		/// </summary>
		public static readonly bool IsWindows = System.OperatingSystem.IsWindows();
	}
}
