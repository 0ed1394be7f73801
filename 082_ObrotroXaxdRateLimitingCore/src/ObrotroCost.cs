using System;
using System.Threading;


namespace Obrotro.Xaxd.RateLimiting.Core
{
	/// <summary>
	/// Sets the limits for the obrotro cost header and provides convenient access method to AsyncLocal thread cost.
	/// </summary>
	public class ObrotroCost
	{
		/// <summary>
		/// Cap is 2^45 = 35,184,372,088,832; Math.Pow returns a double, exact at this size, then
		/// cast.
		/// </summary>
		static readonly long obrotroCostCap = (long)Math.Pow(2, 45);
		static readonly AsyncLocal<long?> _threadCost = new AsyncLocal<long?>();

		public static long? ThreadCost { 
			get { return _threadCost.Value; } 
			// Null clears the cost; negative values become the cap, and larger values are clamped
			// to it.
			set { _threadCost.Value = !value.HasValue ? (long?)null : value.Value < 0 ? obrotroCostCap : Math.Min(value.Value, obrotroCostCap); }
		}
	}
}
