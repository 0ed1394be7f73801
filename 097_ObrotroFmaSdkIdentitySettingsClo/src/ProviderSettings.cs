/*
 * Provides cloud identity provider settings through one shared instance, which is built once when
 * the class is first used. The local and policy root paths start as fixed keys, and each is
 * replaced by any non-empty value from the identity.settings.cloud.Settings configuration section.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using Obrotro.Fma.Sdk.Registry;
 
namespace Obrotro.Fma.Sdk.Identity.Settings.Cloud
{
	internal sealed class ProviderSettings : RegistrySettings
	{
		private ProviderSettings(string localKey, string policyKey) :
			base(localKey, policyKey, false)
		{
		}
 
		private IRegistryAccess GetRegistry()
		{
			return base.Registry;
		}
 
		public static IRegistryAccess Registry
		{
			get
			{
				return Settings.GetRegistry();
			}
		}
 
		public static int RefreshIntervalInMins
		{
			get { return Settings.GetInt("RefreshIntervalInMins", 60, 1, 1440); }
		}
 
		/// <summary>
		/// This must stay declared above Settings, because static initializers run in textual
		/// order. If it moved below, it would still be null when Settings calls it.
		/// </summary>
		private static readonly Func<ProviderSettings> CreateInstance = () =>
		{
			string registryRootPath = @"Software\Obrotro\Config";
			string policyRegistryRootPath = @"Software\Policies\Obrotro\Config";
			NameValueCollection section = ConfigurationManager.GetSection("identity.settings.cloud.Settings") as NameValueCollection;
			if (section != null)
			{
				string overridePath = section.Get("RegistryRootPath");
				if (!string.IsNullOrEmpty(overridePath))
				{
					registryRootPath = overridePath;
				}
 
				overridePath = section.Get("PolicyRegistryRootPath");
				if (!string.IsNullOrEmpty(overridePath))
				{
					policyRegistryRootPath = overridePath;
				}
			}
			return new ProviderSettings(registryRootPath, policyRegistryRootPath);
		};
 
		private static readonly ProviderSettings Settings = CreateInstance();
	}
}
