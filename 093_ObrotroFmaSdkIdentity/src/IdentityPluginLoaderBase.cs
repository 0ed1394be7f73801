namespace Obrotro.Fma.Sdk.Identity
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using Obrotro.Fma.Sdk.Utilities;
	using Obrotro.Fma.Sdk.Utilities.Logging;

	/// <summary>
	/// Loads SDK identity plugin from the disk during runtime.
	/// </summary>
	internal abstract class IdentityPluginLoaderBase
	{
		/// <summary>
		/// The pattern.
		/// </summary>
		protected string Pattern;
		/// <summary>
		/// The allowed public keys.
		/// </summary>
		protected IList<byte[]> AllowedPublicKeys;
		/// <summary>
		/// The ignore list.
		/// </summary>
		protected string[] IgnoreList;

		/// <summary>
		/// Gets the plugins.
		/// </summary>
		/// <typeparam name="TInterfaceType">Interface type of the plugin</typeparam>
		/// <typeparam name="TAttributeType">Attribute type which decorates the plugin</typeparam>
		/// <returns>Dictionary of key value pair for each plugin found.</returns>
		public abstract IDictionary<string, Type> GetPlugins<TInterfaceType, TAttributeType>();

		/// <summary>
		/// Fins plugins in the specified assembly
		/// </summary>
		/// <typeparam name="TInterfaceType">The type of the interface type.</typeparam>
		/// <typeparam name="TAttributeType">The type of the attribute type.</typeparam>
		/// <param name="assembly">The assembly.</param>
		/// <param name="plugins">The plugins.</param>
		/// <returns>true if the file was plugin, false otherwise.</returns>
		private static bool GetPluginsInAssembly<TInterfaceType, TAttributeType>(System.Reflection.Assembly assembly, out Dictionary<string, Type> plugins)
		{
			// Returns true only when at least one plugin type was found; an assembly with no
			// matching types gives an empty dictionary and false.
			plugins = new Dictionary<string, Type>();
			if (assembly != null)
			{
				// GetTypes throws ReflectionTypeLoadException if any type in the assembly fails to
				// load; on the file path that exception is caught and logged, and the whole file
				// is skipped.
				foreach (var potentialPlugin in assembly.GetTypes())
				{
					foreach (var interfaceType in potentialPlugin.GetInterfaces())
					{
						// Interfaces match by simple name only, so an interface with the same name
						// from any namespace or assembly counts.
						if (interfaceType.Name.Equals(typeof(TInterfaceType).Name, StringComparison.Ordinal))
						{
							// Only the first non-inherited attribute of TAttributeType is used,
							// and its ToString() becomes the plugin key.
							var providerAttribute = (TAttributeType)potentialPlugin.GetCustomAttributes(typeof(TAttributeType), false).FirstOrDefault();
							if (providerAttribute != null)
							{
								StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: Found Provider '{0}', Type:'{1}'", providerAttribute.ToString(), potentialPlugin);
								// Add throws ArgumentException if two types in one assembly
								// produce the same key.
								plugins.Add(providerAttribute.ToString(), potentialPlugin);
							}
						}
					}
				}
			}

			return plugins.Count > 0;
		}

		/// <summary>
		/// Fins plugins in the specified assembly
		/// </summary>
		/// <typeparam name="TInterfaceType">The type of the interface type.</typeparam>
		/// <typeparam name="TAttributeType">The type of the attribute type.</typeparam>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="providers">The providers.</param>
		protected void GetPlugins<TInterfaceType, TAttributeType>(string fileName, ref Dictionary<string, Type> providers)
		{
			try
			{
				// Reading the assembly name does not load the assembly, so both the key check and
				// the signature check run before any code from the file can execute.
				var publicKeyToken = GetPublicKeyToken(fileName);

				// A file with a public key must also carry a valid strong-name signature. An unsigned
				// file has no signature to verify; it matches only the empty key of an unsigned library.
				if (AllowedPublicKeys.Any(allowedPublickKey => UnsafeNativeMethods.ByteArrayCompare(allowedPublickKey, publicKeyToken))
					&& (publicKeyToken == null || publicKeyToken.Length == 0 || IsStrongNameSignatureValid(fileName)))
				{
					// The loaded assembly's public key is checked again in the overload below.
					var asm = System.Reflection.Assembly.LoadFile(fileName);
					GetPlugins<TInterfaceType, TAttributeType>(asm, ref providers);
				}
				else
				{
					StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: Not checking '{0}' as its not signed with a known public key", fileName);
				}
			}
			catch (Exception e)
			{
				// File load failed
				StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: Failed to process '{0}', Exception: {1}", fileName, e);
			}
		}

		/// <summary>
		/// Fins plugins in the specified assembly
		/// </summary>
		/// <typeparam name="TInterfaceType">The type of the interface type.</typeparam>
		/// <typeparam name="TAttributeType">The type of the attribute type.</typeparam>
		/// <param name="assembly">The assembly to retrieve plugins from.</param>
		/// <param name="providers">The providers.</param>
		protected void GetPlugins<TInterfaceType, TAttributeType>(System.Reflection.Assembly assembly, ref Dictionary<string, Type> providers)
		{
			if (AllowedPublicKeys.Any(allowedPublickKey => UnsafeNativeMethods.ByteArrayCompare(allowedPublickKey, assembly.GetName().GetPublicKey())))
			{
				if (GetPluginsInAssembly<TInterfaceType, TAttributeType>(assembly, out var providersInAssembly))
				{
					StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: Loaded assembly '{0}' contains plug-ins", assembly.FullName);
					foreach (var pluginInAssembly in providersInAssembly)
					{
						StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: Assembly '{0}' contains plug-in {1},{2}", assembly.FullName, pluginInAssembly.Key, pluginInAssembly.Value);
						// The indexer lets a later assembly replace an earlier plugin with the
						// same key, so scan order decides which type wins.
						providers[pluginInAssembly.Key] = pluginInAssembly.Value;
					}
				}
				else
				{
					StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: No plug-ins found in '{0}'", assembly.FullName);
					return;
				}
			}
			else
			{
				StaticLogHelper<StaticFmaLogBuilder>.TraceMsg("IdentityPluginLoaderBase.GetPlugins: Not checking '{0}' as its not signed with a known public key", assembly.FullName);
			}

		}

		/// <summary>
		/// Determines whether the file name of the specified path matches any of the wildcard patterns.
		/// </summary>
		/// <param name="filePath">Full path of the file to check.</param>
		/// <param name="ignoreList">List of wildcard patterns of files to ignore</param>
		/// <returns>true if file matches any pattern</returns>
		protected static bool MatchPatterns(string filePath, string[] ignoreList)
		{
			// A null ignore list or an empty path means the file is not ignored.
			if (ignoreList != null && !string.IsNullOrEmpty(filePath))
			{
				var fileName = Path.GetFileName(filePath);
				// Only the file name is matched, without case. For example, "*.Tests.dll" becomes
				// "^.*\.Tests\.dll$", and "?" matches exactly one character.
				return ignoreList
					.Select(ignore => "^" + Regex.Escape(ignore).Replace("\\*", ".*").Replace("\\?", ".") + "$")
					.Select(pattern => new Regex(pattern, RegexOptions.IgnoreCase))
					.Any(regex => regex.IsMatch(fileName));
			}

			return false;
		}

		[DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.U1)]
		private static extern bool StrongNameSignatureVerificationEx(string wszFilePath, [MarshalAs(UnmanagedType.U1)] bool fForceVerification, [MarshalAs(UnmanagedType.U1)] ref bool pfWasVerified);

		/// <summary>
		/// Determines whether the strong-name signature of the specified assembly file is valid.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns>true if the signature was verified, false otherwise.</returns>
		private static bool IsStrongNameSignatureValid(string file)
		{
			var wasVerified = false;
			// Both values must be true. A false wasVerified means no verification took place, and
			// that counts as invalid. Passing true for fForceVerification asks for verification
			// even where it would otherwise be skipped.
			return StrongNameSignatureVerificationEx(file, true, ref wasVerified) && wasVerified;
		}

		/// <summary>
		/// Gets the public key of the specified assembly file.
		/// </summary>
		/// <param name="file">The file.</param>
		/// <returns>The public key, or null if the assembly name could not be read.</returns>
		protected static byte[] GetPublicKeyToken(string file)
		{
			// Any failure to read the assembly name is logged and gives null, not an exception.
			// The value returned is the full public key, not a token.
			AssemblyName assemblyName = null;
			try
			{
				assemblyName = AssemblyName.GetAssemblyName(file);
			}
			catch (Exception e)
			{
				StaticLogHelper<StaticFmaLogBuilder>.TraceErr("IdentityPluginLoaderBase.GetPublicKeyToken: Exception when loading file '{0}', Exception: {1}", file, e);
			}

			if (assemblyName != null)
			{
				return assemblyName.GetPublicKey();
			}
			else
			{
				return null;
			}
		}
	}
}
