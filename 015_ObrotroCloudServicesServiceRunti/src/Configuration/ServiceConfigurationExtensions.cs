using System;
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.Linq;
using Obrotro.CloudServices.ServiceRuntime.Strings;
using Newtonsoft.Json;


namespace Obrotro.CloudServices.ServiceRuntime.Configuration
{
	/// <summary>
	/// Extension methods for the <see cref="IServiceConfiguration"/> type.
	/// </summary>
	public static class ServiceConfigurationExtensions
	{
		private const string PropertyPlaceholderToken = "$property$";

		private const string TypePlaceholderToken = "$type$";

		private const string DefaultSettingsObjectTemplate = "Obrotro.WorkspaceServices.$type$.$property$";

		/// <summary>
		/// Creates and initializes a strongly typed configuration object using a configuration section and a setting naming template.
		/// </summary>
		/// <param name="configuration">The configuration source.</param>
		/// <param name="template">If defined, the configuration template to use for configuration name resolution, in the form of <c>Obrotro.WorkspaceServices.$type$.$property$</c>.</param>
		/// <param name="defaultValue">Optional default values.</param>
		/// <param name="configurationSection">If defined, the configuration subsection to look into when searching values.  Not supported everywhere.</param>
		/// <returns>The created and initialized object.</returns>
		public static T Create<T>(this IServiceConfiguration configuration, string? template = null, T? defaultValue = default(T), string? configurationSection = null) where T : new()
		{
			if (configuration == null) { throw new ArgumentNullException(nameof(configuration)); }
			// A null or empty template falls back to the default naming template.
			if (String.IsNullOrEmpty(template)) { template = DefaultSettingsObjectTemplate; }
			// The template must contain $property$. Without it every property would resolve to the
			// same key.
			if (template!.IndexOf(PropertyPlaceholderToken, StringComparison.OrdinalIgnoreCase) == -1) { throw new ArgumentException(nameof(template)); }

			var result = new T();
			Fill(configuration, result, template, defaultValue, configurationSection);

			return result;
		}

		/// <summary>
		/// Initializes a strongly typed configuration object using a configuration section and a setting naming template.
		/// </summary>
		/// <param name="config">The configuration source.</param>
		/// <param name="destination">The target object to fill in.</param>
		/// <param name="template">If defined, the configuration template to use for configuration name resolution, in the form of <c>Obrotro.WorkspaceServices.$type$.$property$</c>.</param>
		/// <param name="defaultValue">Optional default values.</param>
		/// <param name="configurationSection">If defined, the configuration subsection to look into when searching values.  Not supported everywhere.</param>
		/// <returns>The input object, for chaining purposes.</returns>
		public static T Fill<T>(this IServiceConfiguration config, T destination, string? template = null, T? defaultValue = default(T), string? configurationSection = null)
		{
			if (config == null) { throw new ArgumentNullException(nameof(config)); }
			if (destination == null) { throw new ArgumentNullException(nameof(destination)); }
			if (String.IsNullOrEmpty(template)) { template = DefaultSettingsObjectTemplate; }
			if (template!.IndexOf(PropertyPlaceholderToken, StringComparison.OrdinalIgnoreCase) == -1) { throw new ArgumentException(nameof(template)); }

			// The type name is substituted once for the whole object, so only $property$ varies
			// per property. For example, with T named CacheSettings and property Endpoint, the
			// default template yields the key "Obrotro.WorkspaceServices.CacheSettings.Endpoint".
			template = template.ReplaceEx(TypePlaceholderToken, typeof(T).Name, StringComparison.OrdinalIgnoreCase);

			// Only public instance properties that can be both read and written, and that take no
			// index, are filled. Read access is needed because FillDefault copies the value from
			// defaultValue through the getter.
			foreach (var property in typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public)
				.Where(prop => prop.CanWrite && prop.CanRead && !prop.IsSpecialName && !prop.GetIndexParameters().Any()))
			{
				FillProperty(config, destination!, property, template, defaultValue, configurationSection);
			}

			return destination;
		}

		/// <summary>
		/// Looks up the value of a setting from the cloud service configuration.
		/// </summary>
		/// <typeparam name="T">The desired type of the settings value.</typeparam>
		/// <param name="configuration">The configuration source to fetch settings from.</param>
		/// <param name="settingName">The name of the setting to resolve.</param>
		/// <param name="defaultValue">The default value to return if the setting does not incur any value.</param>
		/// <returns>The value of the setting.</returns>
		public static T GetSetting<T>(this IServiceConfiguration configuration, string settingName, T? defaultValue = default(T))
		{
			// The dynamic hop lets a boxed result be cast to T at run time. A null result is
			// accepted only when T can hold null.
			return (T)(dynamic)GetSettingsImpl(typeof(T), configuration, settingName, defaultValue)!;
		}

		/// <summary>
		/// Fills the property with a string value from the config. If the property type is convertable from a string, the value is set directly.
		/// Otherwise the config string is assumed to be a JSON formatted string and is deserialized into the target property type.
		/// </summary>
		/// <param name="config">Configuration source</param>
		/// <param name="dest">Destination instance to set the target property in</param>
		/// <param name="prop">Property info of the target property to set</param>
		/// <param name="template">Template containing the config key for the target property</param>
		/// <param name="defaultValue">The default value</param>
		/// <param name="configurationSection">The configuration section</param>
		private static void FillProperty(IServiceConfiguration config, object dest, PropertyInfo prop, string template, object? defaultValue = null, string? configurationSection = null)
		{
			// Copies this one property from the defaultValue object. It does nothing when no
			// default object was passed, so the property keeps its current value.
			void FillDefault()
			{
				if (defaultValue != null) { prop.SetValue(dest, prop.GetValue(defaultValue)); }
			}

			// A missing or blank key leaves the property as it is unless a defaultValue object was
			// given.
			var value = config.GetSetting(template.ReplaceEx(PropertyPlaceholderToken, prop.Name, StringComparison.OrdinalIgnoreCase), configurationSection);
			if (String.IsNullOrWhiteSpace(value))
			{
				FillDefault();
				return;
			}

			object? deserializedValue;
			// Direct conversion is tried before JSON, so enums, primitives and converter types
			// never need JSON quoting.
			if (TryConvert(value!, prop.PropertyType, out deserializedValue))
			{
				prop.SetValue(dest, deserializedValue);
				return;
			}

			try
			{
				// A value that is neither convertible nor valid JSON for the type falls back to
				// the default. Only a JsonException is caught here, and any other exception
				// propagates.
				prop.SetValue(dest, JsonConvert.DeserializeObject(value, prop.PropertyType));
			}
			catch (JsonException)
			{
				FillDefault();
			}
		}


		private static object? GetSettingsImpl(Type type, IServiceConfiguration configuration, string settingName, object? defaultValue)
		{
			string? value = configuration.GetSetting(settingName);

			var isStringType = type == typeof(string);
			// A string setting keeps an empty or whitespace value as it is. Any other type treats
			// blank text as absent and returns defaultValue.
			if (value == null || !isStringType && String.IsNullOrWhiteSpace(value)) { return defaultValue; }

			object? result;
			if (!TryConvert(value!, type, out result))
			{
				// If conversion fails, a non-null default wins. Only when there is no default does
				// an unsupported or unparsable value throw.
				if (defaultValue != null)
				{
					return defaultValue;
				}

				throw new NotSupportedException(String.Format("Type not supported: {0}", type));
			}

			return result;
		}


		private static bool TryConvert(string content, Type? type, out object? result)
		{
			// Strings are returned unchanged before any parsing, so they are never trimmed or
			// culture-converted.
			if (type == typeof(string) && content != null)
			{
				result = content;
				return true;
			}

			// A Nullable<X> is converted as X. Blank input never reaches this point because
			// callers filter it out first.
			var underlyingType = Nullable.GetUnderlyingType(type);
			if (underlyingType != null)
			{
				type = underlyingType;
			}

			if (type!.IsEnum)
			{
				try
				{
					// Enum names match without regard to case. A numeric string also parses, even
					// when it names no defined member.
					result = Enum.Parse(type, content, ignoreCase: true);
					return true;
				}
				catch (ArgumentException)
				{
					result = null;
					return false;
				}
			}

			if (typeof(IConvertible).IsAssignableFrom(type))
			{
				try
				{
					// The invariant culture is used, so "1.5" always parses with a dot whatever
					// the host's locale.
					result = Convert.ChangeType(content, type, CultureInfo.InvariantCulture);
					return true;
				}
				catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
				{
					result = null;
					return false;
				}
			}

			// fallback
			var converter = TypeDescriptor.GetConverter(type);
			// Only NotSupportedException counts as a failed conversion here. Other converter
			// exceptions, such as a FormatException from some converters, propagate to the caller.
			if (converter.CanConvertFrom(typeof(string)))
			{
				try
				{
					result = converter.ConvertFromInvariantString(content);
					return true;
				}
				catch (NotSupportedException)
				{
					// doesn't count
				}
			}

			result = null;
			return false;
		}
	}
}
