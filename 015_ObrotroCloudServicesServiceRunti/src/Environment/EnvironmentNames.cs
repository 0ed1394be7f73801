namespace Obrotro.CloudServices.ServiceRuntime.Environment
{
	/// <summary>
	/// The names of supported cloud environments.
	/// </summary>
	public static class EnvironmentNames
	{
		/// <summary>
		/// The name of the Azure China cloud.
		/// </summary>
		public const string AzureChinaCloud = "AzureChinaCloud";

		/// <summary>
		/// The name of the Azure commercial cloud.
		/// </summary>
		public const string AzureCloud = "AzureCloud";

		/// <summary>
		/// The name of the Azure German cloud.
		/// </summary>
		public const string AzureGermanCloud = "AzureGermanCloud";

		/// <summary>
		/// The name of the Azure USA government cloud.
		/// </summary>
		public const string AzureUSGovernment = "AzureUSGovernment";
	}
}
