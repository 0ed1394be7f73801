/*
 * Adds eight built-in function signatures to a function-type schema, one signature per method.
 * Each signature has a name, version "1", a progId, the MachinePolicy handler context, typed
 * inputs and one typed output. Each method asks RetrieveFunctionType for a schema by namespace and
 * function name, and returns at once when that result is null. Otherwise it copies the schema's
 * functionType array into a list, appends one new entry and writes the longer array back through
 * the same functionTypes object. The change therefore lands in the object RetrieveFunctionType
 * returned. Three methods search TemplatesGpfxNamespace and five search FunctionTypesNamespace,
 * and none of them calls another.
 */
using Obrotro.GroupPolicy.XmlSchema;

namespace Obrotro.GroupPolicy.Document
{
	public partial class Document
	{
		private void ImportCurrentSessionFunction()
		{
			// Traces an empty informational message before the lookup. The matching TraceExit
			// below runs only on the null path, so a successful import leaves no exit trace.
			Log.Tracer.TraceInformation(string.Empty);
			// The lookup key is the namespace plus the same function name that the entry added
			// below registers. The result is used only for its functionTypes member.
			var schema = RetrieveFunctionType(TemplatesGpfxNamespace, "CurrentSession");

			// Do nothing if gpfx file doesn't contain a CurrentSession function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			// functionTypes refers to the same object as schema.functionTypes, so assigning its
			// functionType property at the end updates the schema in place.
			var functionTypes = schema.functionTypes;

			// Arrays cannot grow, so the entries are copied into a list first. The List
			// constructor throws ArgumentNullException if the existing functionType array is null,
			// and a null functionTypes throws NullReferenceException. Both must therefore exist
			// whenever schema is non-null.
			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			// Nothing checks for an entry already named CurrentSession, so each call that gets
			// this far appends another one. For example, an array of 3 entries becomes 4, with
			// this entry last.
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "CurrentSession",
					version = "1",
					progId = "Obrotro.Function.CurrentSession",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									// CurrentSession declares no inputs because inputTypes is left
									// unset. Its single output parameter has no name and is typed
									// integer.
									type = "integer"
								}
							}
						}
					}
				}
			);
			// ToArray builds a new array one element longer than the original, and this assignment
			// replaces the schema's old array reference with it.
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportWildcardMatchFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// WildcardMatch is looked up in TemplatesGpfxNamespace, like CurrentSession and
			// IsStringInMultiString. The other five functions use FunctionTypesNamespace.
			var schema = RetrieveFunctionType(TemplatesGpfxNamespace, "WildcardMatch");

			// Do nothing if gpfx file doesn't contain a WildcardMatch function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "WildcardMatch",
					version = "1",
					progId = "Obrotro.Function.WildcardMatch",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								// Each signature defines exactly one input set, named default, and
								// lists its parameters in order. Here pattern comes first and str
								// second, and both are strings.
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new[]
									{
										new abstractParameterType
										{
											name = "pattern",
											type = "string"
										},
										new abstractParameterType
										{
											name = "str",
											type = "string"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									// The output is one unnamed boolean parameter. Output
									// parameters in every signature here carry a type but no name.
									type = "boolean"
								}
							}
						}
					}
				}
			);
			// The same write-back as above: the schema now holds its previous entries followed by
			// the WildcardMatch entry.
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportIntToStringFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// IntToString and the four methods after it search FunctionTypesNamespace. Their
			// progId strings also use a different dotted prefix from the three
			// TemplatesGpfxNamespace functions.
			var schema = RetrieveFunctionType(FunctionTypesNamespace, "IntToString");

			// Do nothing if gpfx file doesn't contain an IntToString function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "IntToString",
					version = "1",
					progId = "SelbeVel.GroupPolicyFramework.Handlers.IntToStringFunction",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new[]
									{
										new abstractParameterType
										{
											// A single integer input named parameter is paired
											// with the string output declared below.
											// ByteArrayToString, ByteArrayToInt and Length reuse
											// the input name parameter.
											name = "parameter",
											type = "integer"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									type = "string"
								}
							}
						}
					}
				}
			);
			// Appends IntToString after whatever entries the schema already held.
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportByteArrayToStringFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// The registered name, the lookup key and the method name all agree here, unlike the
			// If, Length and IsStringInMultiString imports further down.
			var schema = RetrieveFunctionType(FunctionTypesNamespace, "ByteArrayToString");

			// Do nothing if gpfx file doesn't contain a ByteArrayToString function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "ByteArrayToString",
					version = "1",
					progId = "SelbeVel.GroupPolicyFramework.Handlers.ByteArrayToStringFunction",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new []
									{
										new abstractParameterType
										{
											// The input type is the string byteArray, the same
											// type that ByteArrayToInt uses for its input and
											// IsStringInMultiString uses for multiString.
											name = "parameter",
											type = "byteArray"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									type = "string"
								}
							}
						}
					}
				}
			);
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportIfThenElseFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// The lookup key and registered name are If, not IfThenElse, so any search for this
			// function by name must use If.
			var schema = RetrieveFunctionType(FunctionTypesNamespace, "If");

			// Do nothing if gpfx file doesn't contain an If function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "If",
					version = "1",
					progId = "SelbeVel.GroupPolicyFramework.Handlers.IfFunction",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new[]
									{
										new abstractParameterType
										{
											// The inputs are, in order, if as boolean and then and
											// else as variant. The output is also variant, so the
											// signature leaves the types of the two branch values
											// open.
											name = "if",
											type = "boolean"
										},

										new abstractParameterType
										{
											name = "then",
											type = "variant"
										},
										new abstractParameterType
										{

											name = "else",
											type = "variant"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[] {
								new abstractParameterType
								{
									// The output type matches the then and else inputs; no other
									// signature here produces a variant.
									type = "variant"
								}
							}
						}
					}
				}
			);
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportByteArrayToIntFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// This uses the same byteArray input as ByteArrayToString but declares an integer
			// output instead of a string.
			var schema = RetrieveFunctionType(FunctionTypesNamespace, "ByteArrayToInt");

			// Do nothing if gpfx file doesn't contain an ByteArrayToInt function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "ByteArrayToInt",
					version = "1",
					progId = "SelbeVel.GroupPolicyFramework.Handlers.ByteArrayToIntFunction",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new []
									{
										new abstractParameterType
										{
											name = "parameter",
											type = "byteArray"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									type = "integer"
								}
							}
						}
					}
				}
			);
			// Appends ByteArrayToInt with the same copy, add and replace steps as the other
			// methods.
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportStringLengthFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// The lookup key and registered name are Length, not StringLength. The single input is
			// a string and the output is an integer.
			var schema = RetrieveFunctionType(FunctionTypesNamespace, "Length");

			// Do nothing if gpfx file doesn't contain a Length function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "Length",
					version = "1",
					progId = "SelbeVel.GroupPolicyFramework.Handlers.LengthFunction",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new[]
									{
										new abstractParameterType
										{
											name = "parameter",
											type = "string"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									type = "integer"
								}
							}
						}
					}
				}
			);
			// The schema's array grows by one here only when the lookup above returned a schema.
			functionTypes.functionType = functionTypeList.ToArray();
		}

		private void ImportIsInMultiStringFunction()
		{
			Log.Tracer.TraceInformation(string.Empty);
			// The lookup key and registered name are IsStringInMultiString, which differs from the
			// method's IsInMultiString.
			var schema = RetrieveFunctionType(TemplatesGpfxNamespace, "IsStringInMultiString");

			// Do nothing if gpfx file doesn't contain an IsStringInMultiString function.
			if (schema == null)
			{
				Log.Tracer.TraceExit("no schema");
				return;
			}

			var functionTypes = schema.functionTypes;

			var functionTypeList = new System.Collections.Generic.List<functionTypesFunctionType>(schema.functionTypes.functionType);
			functionTypeList.Add
			(
				new functionTypesFunctionType
				{
					name = "IsStringInMultiString",
					version = "1",
					progId = "Obrotro.Function.IsStringInMultiString",
					handlerContext = functionTypesFunctionTypeHandlerContext.MachinePolicy,
					inputTypes = new inputTypesForFunctionType
					{
						inputType = new[]
						{
							new abstractInputType
							{
								name = "default",
								parameterTypes = new abstractParameterTypes
								{
									parameterType = new[]
									{
										new abstractParameterType
										{
											// This signature has the most inputs, three in order:
											// multiString as byteArray, str as string and
											// caseSensitive as boolean. The output is one boolean.
											name = "multiString",
											type = "byteArray"
										},
										new abstractParameterType
										{
											name = "str",
											type = "string"
										},
										new abstractParameterType
										{
											name = "caseSensitive",
											type = "boolean"
										}
									}
								}
							}
						}
					},
					outputType = new outputTypeForFunctionType
					{
						parameterTypes = new abstractParameterTypes
						{
							parameterType = new[]
							{
								new abstractParameterType
								{
									type = "boolean"
								}
							}
						}
					}
				}
			);
			// The schema now holds its previous entries followed by IsStringInMultiString. Calling
			// this method again would append a second entry with the same name.
			functionTypes.functionType = functionTypeList.ToArray();
		}

	}
}
