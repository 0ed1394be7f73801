/*
 * Builds case-insensitive dictionaries from a PowerShell cmdlet's bound parameters and from the
 * variables used in its Filter text, and trims output objects to requested properties.
 * GetParameters keeps only bound parameters whose property, found by walking base types, carries
 * FilterParameterAttribute. GetFilterVariables tokenizes the Filter string, resolves each variable
 * from the session and converts its value to a transferable form. It also records string literals
 * that parse as dates. Both methods finish with ToUniversalTime. SubsetProperties replaces array
 * elements in place with PSObjects wrapping SubsetOfProperties, unless the static
 * ReturnCompleteObjects flag is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace Obrotro.Fma.Sdk.Filtering
{
	public static class FilteringHelper
	{
		/// <summary>
		/// Returns defaultValue when the parameter was not supplied; a bound value of another type
		/// makes the cast throw InvalidCastException.
		/// </summary>
		public static T GetParameter<T>(PSCmdlet cmdlet, string name, T defaultValue)
		{
			if (!cmdlet.MyInvocation.BoundParameters.TryGetValue(name, out object value))
			{
				return defaultValue;
			}
			return (T)value;
		}

		/// <summary>
		/// An absent switch reads as false, and so does an explicit -Name:$false.
		/// </summary>
		public static bool GetSwitchParameter(PSCmdlet cmdlet, string name)
		{
			if (!cmdlet.MyInvocation.BoundParameters.TryGetValue(name, out object value))
			{
				return false;
			}
			return ((SwitchParameter)value).ToBool();
		}

		public static string RemoteOperationName(PSCmdlet cmdlet)
		{
			// For example, "Get-Item" becomes "GetItem".
			return cmdlet.MyInvocation.MyCommand.Name.Replace("-", string.Empty);
		}

		public static string RemoteOperationName(PSCmdlet cmdlet, string serviceType)
		{
			// Every occurrence of "-" plus serviceType is removed, so "Get-Widget" with "Widget"
			// gives "Get".
			return cmdlet.MyInvocation.MyCommand.Name.Replace("-" + serviceType, string.Empty);
		}

		public static string CmdletVerb(Cmdlet cmdlet)
		{
			// Reads the attribute from the runtime type, so a subclass without its own
			// CmdletAttribute can still inherit one.
			if (Attribute.GetCustomAttribute(cmdlet.GetType(), typeof(CmdletAttribute)) is CmdletAttribute cmdletAttribute)
			{
				return cmdletAttribute.VerbName;
			}
			throw new InvalidOperationException("Cannot find CmdletAttribute");
		}

		public static Dictionary<string, object> GetParameters(PSCmdlet cmdlet)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			Type type = cmdlet.GetType();
			Dictionary<string, object> boundParameters = cmdlet.MyInvocation.BoundParameters;
			foreach (KeyValuePair<string, object> item in boundParameters)
			{
				// A parameter is dropped when there is no public instance property of that name or
				// the property lacks the attribute.
				PropertyInfo nearestProperty = GetNearestProperty(type, item.Key);
				if (nearestProperty != null && Attribute.GetCustomAttribute(nearestProperty, typeof(FilterParameterAttribute)) != null)
				{
					dictionary[item.Key] = item.Value;
				}
			}
			ToUniversalTime(dictionary);
			return dictionary;
		}

		public static Dictionary<string, object> GetFilterVariables(PSCmdlet cmdlet)
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			// A missing or empty Filter yields an empty dictionary.
			if (!cmdlet.MyInvocation.BoundParameters.TryGetValue("Filter", out object value))
			{
				return dictionary;
			}
			if (string.IsNullOrEmpty(value.ToString()))
			{
				return dictionary;
			}
			// Parse errors are discarded, and tokens are still scanned for malformed input.
			Parser.ParseInput(value.ToString(), out Token[] tokens, out var _);
			foreach (Token token in tokens)
			{
				if (token is VariableToken variableToken)
				{
					string variableName = variableToken.VariablePath.ToString();
					// $null, $true and $false tokenize as variables but are constants, so they are
					// skipped.
					if (!variableName.Equals("null", StringComparison.OrdinalIgnoreCase) && !variableName.Equals("true", StringComparison.OrdinalIgnoreCase) && !variableName.Equals("false", StringComparison.OrdinalIgnoreCase))
					{
						object variableValue = UnwrapPSObject(cmdlet.GetVariableValue(variableName));
						// A plain object[] is retyped to the element type, so @(1,2) becomes
						// int[].
						if (variableValue != null && variableValue.GetType() == typeof(object[]))
						{
							variableValue = MakeExplicitlyTypedArray((object[])variableValue);
						}
						// Guid arrays are sent as string arrays, and null entries stay null.
						if (variableValue is Guid[] guids)
						{
							variableValue = guids.Select((Guid g) => g.ToString()).ToArray();
						}
						if (variableValue is Guid?[] nullableGuids)
						{
							variableValue = nullableGuids.Select((Guid? g) => g?.ToString()).ToArray();
						}
						// Values that cannot be transferred are sent as their ToString text, and a
						// debug line reports this.
						if (variableValue != null && !IsTransferrable(variableValue))
						{
							cmdlet.WriteDebug(string.Format(CultureInfo.InvariantCulture, "Unable to transfer ${0} as type {1}", new object[2] { variableName, variableValue.GetType() }));
							variableValue = variableValue.ToString();
						}
						// The key keeps the dollar sign; a variable used twice overwrites the same
						// entry.
						dictionary["$" + variableName] = variableValue;
					}
				}
				// Any literal DateTime.TryParse accepts under the current culture is also stored
				// under "$$date:" plus the literal text.
				if (token is StringToken stringToken && DateTime.TryParse(stringToken.Value, out var result))
				{
					dictionary["$$date:" + stringToken.Value] = result;
				}
			}
			ToUniversalTime(dictionary);
			return dictionary;
		}

		public static void ToUniversalTime(IDictionary<string, object> values)
		{
			if (values == null)
			{
				return;
			}
			// Enumerates a copy, because assigning into values while enumerating it would
			// invalidate the enumerator.
			foreach (KeyValuePair<string, object> item in new Dictionary<string, object>(values))
			{
				// Local and Unspecified kinds are both converted, and Unspecified is treated as
				// local time.
				if (item.Value is DateTime valueOrDefault && valueOrDefault.Kind != DateTimeKind.Utc)
				{
					values[item.Key] = valueOrDefault.ToUniversalTime();
				}
			}
		}

		/// <summary>
		/// When true, SubsetProperties leaves every object untouched.
		/// </summary>
		public static bool ReturnCompleteObjects { get; set; }

		public static void SubsetProperties(object[] objects, string[] properties)
		{
			if (ReturnCompleteObjects || properties == null || properties.Length <= 0)
			{
				return;
			}
			Type type = null;
			string typeName = string.Empty;
			List<PropertyInfo> list = new List<PropertyInfo>();
			for (int i = 0; i < objects.Length; i++)
			{
				object element = objects[i];
				if (element == null)
				{
					continue;
				}
				Type elementType = element.GetType();
				// The property list and type name are rebuilt only when the type differs from the
				// previous non-null element, so types A, A, B, A trigger three rebuilds.
				if (elementType != type)
				{
					// Produces a name such as "Ns.Type#Id,Name", listing only the properties
					// found, in requested order and with their declared casing.
					StringBuilder stringBuilder = new StringBuilder(elementType.FullName);
					stringBuilder.Append('#');
					type = elementType;
					list.Clear();
					foreach (string name in properties)
					{
						// The match ignores case, and names not found on the type are skipped.
						PropertyInfo nearestProperty = GetNearestProperty(elementType, name, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
						if (!(nearestProperty == null))
						{
							if (list.Count > 0)
							{
								stringBuilder.Append(',');
							}
							stringBuilder.Append(nearestProperty.Name);
							list.Add(nearestProperty);
						}
					}
					typeName = stringBuilder.ToString();
				}
				// The wrapper keeps the full object reachable; note properties hold values read at
				// this moment.
				PSObject pSObject = new PSObject(new SubsetOfProperties(element));
				foreach (PropertyInfo item in list)
				{
					object propertyValue = item.GetValue(element, null);
					pSObject.Properties.Add(new PSNoteProperty(item.Name, propertyValue));
				}
				// Inserted first so PowerShell formatting matches the subset name before the
				// wrapper's own type names.
				pSObject.TypeNames.Insert(0, typeName);
				objects[i] = pSObject;
			}
		}

		private static PropertyInfo GetNearestProperty(this Type type, string name)
		{
			return GetNearestProperty(type, name, BindingFlags.Instance | BindingFlags.Public);
		}

		private static PropertyInfo GetNearestProperty(this Type type, string name, BindingFlags flags)
		{
			// DeclaredOnly plus the manual climb returns the most derived declaration, avoiding
			// AmbiguousMatchException when a property is hidden with new.
			flags |= BindingFlags.DeclaredOnly;
			while (type != null)
			{
				PropertyInfo property = type.GetProperty(name, flags);
				if (property != null)
				{
					return property;
				}
				type = type.BaseType;
			}
			return null;
		}

		private static Array MakeExplicitlyTypedArray(object[] source)
		{
			source = Array.ConvertAll(source, (object val) => UnwrapPSObject(val));
			// The array type comes from the first non-null element, and an all-null array becomes
			// string[].
			object firstElement = Array.Find(source, (object val) => val != null) ?? string.Empty;
			try
			{
				// {1, 2} gives int[]; {1, "a"} makes CopyTo throw, so it falls back to the string
				// array {"1", "a"}.
				Array array = Array.CreateInstance(firstElement.GetType(), source.Length);
				source.CopyTo(array, 0);
				return array;
			}
			catch (ArrayTypeMismatchException)
			{
			}
			catch (InvalidCastException)
			{
			}
			return Array.ConvertAll(source, (object val) => (val != null) ? val.ToString() : null);
		}

		private static object UnwrapPSObject(object obj)
		{
			if (obj is PSObject pSObject)
			{
				return pSObject.BaseObject;
			}
			return obj;
		}

		private static bool IsTransferrable(object val)
		{
			if (val == null)
			{
				return true;
			}
			Type type = val.GetType();
			// An array is judged by its element type, so object[] fails unless the element type
			// qualifies.
			if (type.IsArray)
			{
				type = type.GetElementType();
			}
			if (type.IsEnum || type == typeof(Guid) || type == typeof(TimeSpan))
			{
				return true;
			}
			switch (Type.GetTypeCode(type))
			{
			case TypeCode.Boolean:
			case TypeCode.Char:
			case TypeCode.SByte:
			case TypeCode.Byte:
			case TypeCode.Int16:
			case TypeCode.UInt16:
			case TypeCode.Int32:
			case TypeCode.UInt32:
			case TypeCode.Int64:
			case TypeCode.UInt64:
			case TypeCode.Single:
			case TypeCode.Double:
			case TypeCode.DateTime:
			case TypeCode.String:
				return true;
			default:
				// Other types, including Decimal, pass only with DataContractAttribute; otherwise
				// the caller sends text.
				return Attribute.GetCustomAttribute(type, typeof(DataContractAttribute)) != null;
			}
		}
	}
}
