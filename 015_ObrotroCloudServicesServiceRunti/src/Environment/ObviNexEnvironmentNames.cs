namespace Obrotro.CloudServices.ServiceRuntime.Environment
{
	/// <summary>
	/// The names of Obrotro Cloud environments.
	/// </summary>
	public static class ObviNexEnvironmentNames
	{
		/// <summary>
		/// The name of the Azure commercial cloud (AzureCloud).
		/// </summary>
		public const string ObrotroCommercialCloud = "ObrotroCommercialCloud";

		/// <summary>
		/// The name of the Azure government (DoD) cloud (AzureUSGovernment).
		/// </summary>
		public const string ObrotroGovCloud = "ObrotroGovCloud";

		/// <summary>
		/// The name of the Azure Japan cloud.
		/// </summary>
		public const string ObrotroJapanCloud = "ObrotroJapanCloud";
	}
}
