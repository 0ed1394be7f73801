using System;

namespace Obrotro.Fma.Sdk.Utilities.Service
{
	/// <summary>
	/// One yes-or-no check per site feature, keyed by SiteFeature.
	/// </summary>
	public interface IFeatureHelper
	{
		///<summary>
		/// Determine if Feature is available
		///</summary>
		///<returns>Boolean of feature state</returns>
		bool IsEnabled(SiteFeature feature);
	}


}
