/*
 * Registers seven function descriptors in the document's GPF schemas, each through its own
 * parameterless method built the same way. Each method passes a namespace constant and a function
 * name to RetrieveFunctionType and stops with a trace when the result is null. Otherwise it copies
 * that schema's functionType array into a list, appends one hand-built descriptor and writes the
 * larger array back. The first four methods use TemplatesGpfxNamespace and progIds under
 * Obrotro.Function. The last three use FunctionTypesNamespace, the namespace that
 * CreateGpoReportParameters binds to the ft prefix.
 */
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.XmlSchema;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Versioning;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    partial class Document
    {
        /// <summary>
        /// Declares IsIpInRange, which takes an IP address string and a lower and upper bound as
        /// byte arrays and returns a boolean. The parameter array keeps the declared order:
        /// ipAddress, lowerBound, upperBound.
        /// </summary>
        private void ImportIsIpInRangeFunction()
        {
            Log.Tracer.TraceInformation();

            // A null result is the only early exit. Any other result must carry a functionTypes
            // object with a usable functionType array, because the code below reads both without a
            // check.
            var gpfSchema = RetrieveFunctionType(TemplatesGpfxNamespace, "IsIpInRange");

            if (gpfSchema == null)
            {
                // Returning here leaves every schema exactly as it was, so a missing schema means
                // the function is simply not declared.
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            // Arrays cannot grow, so the existing entries are copied into a list first. The List
            // constructor throws ArgumentNullException when functionType is null, so the retrieved
            // schema needs at least an empty array.
            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            // The descriptor is appended without looking for an existing IsIpInRange entry, so
            // each call that passes the null check adds one more element.
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "IsIpInRange",
                version = "1",
                progId = "Obrotro.Function.IsIpInRange",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                inputTypes = new inputTypesForFunctionType()
                {
                    inputType = new abstractInputType[1]
                    {
                        new abstractInputType()
                        {
                            // The function's only input variant is named default. The address is
                            // declared as a string, while both bounds are declared as byteArray.
                            name = "default",
                            parameterTypes = new abstractParameterTypes()
                            {
                                parameterType = new abstractParameterType[3]
                                {
                                    new abstractParameterType()
                                    {
                                        name = "ipAddress",
                                        type = "string"
                                    },
                                    new abstractParameterType()
                                    {
                                        name = "lowerBound",
                                        type = "byteArray"
                                    },
                                    new abstractParameterType()
                                    {
                                        name = "upperBound",
                                        type = "byteArray"
                                    }
                                }
                            }
                        }
                    }
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                // The output parameter gets a type but no name, as in every
                                // descriptor in this file.
                                type = "boolean"
                            }
                        }
                    }
                }
            });

            // Writing the array back is what makes the new entry visible; without it the list is
            // discarded. Example: three existing entries become a four-element array, with
            // IsIpInRange last.
            functionTypes.functionType = functionTypeList.ToArray();
        }

        /// <summary>
        /// Follows the same steps as ImportIsIpInRangeFunction, for CheckOUMembership. It declares
        /// one string input and a boolean result.
        /// </summary>
        private void ImportOuMembershipFunction()
        {
            Log.Tracer.TraceInformation();

            // The lookup uses the function's own name and the templates namespace, and a null
            // result stops the method before any change.
            var gpfSchema = RetrieveFunctionType(TemplatesGpfxNamespace, "CheckOUMembership");
            
            if (gpfSchema == null)
            {
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            // The existing array must be non-null here as well, or the list constructor throws.
            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "CheckOUMembership",
                version = "1",
                progId = "Obrotro.Function.CheckOUMembership",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                inputTypes = new inputTypesForFunctionType()
                {
                    inputType = new abstractInputType[1]
                    {
                        new abstractInputType()
                        {
                            name = "default",
                            parameterTypes = new abstractParameterTypes()
                            {
                                parameterType = new abstractParameterType[1]
                                {
                                    new abstractParameterType()
                                    {
                                        // The organizational unit is passed as a
                                        // distinguished-name string, unlike the SID check below,
                                        // which takes bytes.
                                        name = "organizationalUnitDistinguishedName",
                                        type = "string"
                                    }
                                }
                            }
                        }
                    }
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                type = "boolean"
                            }
                        }
                    }
                }
            });

            // The new entry only becomes part of the schema through this assignment.
            functionTypes.functionType = functionTypeList.ToArray();
        }

        /// <summary>
        /// Declares CheckSidMembership, which takes one byteArray input and returns a boolean. The
        /// steps match the two methods above.
        /// </summary>
        private void ImportSidMembershipFunction()
        {
            Log.Tracer.TraceInformation();

            var gpfSchema = RetrieveFunctionType(TemplatesGpfxNamespace, "CheckSidMembership");

            if (gpfSchema == null)
            {
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            // The copy-then-append order matters: appending to the original array is impossible,
            // and skipping the copy would lose the existing entries.
            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "CheckSidMembership",
                version = "1",
                progId = "Obrotro.Function.CheckSidMembership",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                inputTypes = new inputTypesForFunctionType()
                {
                    inputType = new abstractInputType[1]
                    {
                        new abstractInputType()
                        {
                            name = "default",
                            parameterTypes = new abstractParameterTypes()
                            {
                                parameterType = new abstractParameterType[1]
                                {
                                    new abstractParameterType()
                                    {
                                        // The SID is declared as raw bytes rather than text.
                                        name = "sid",
                                        type = "byteArray"
                                    }
                                }
                            }
                        }
                    }
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                type = "boolean"
                            }
                        }
                    }
                }
            });

            // The enlarged array replaces the old one; the previous entries keep their positions
            // and CheckSidMembership goes last.
            functionTypes.functionType = functionTypeList.ToArray();
        }

        /// <summary>
        /// Declares CseVersion, the only descriptor here with no inputTypes. It takes no parameters
        /// and returns an integer.
        /// </summary>
        private void ImportCseVersionFunction()
        {
            Log.Tracer.TraceInformation();

            var gpfSchema = RetrieveFunctionType(TemplatesGpfxNamespace, "CseVersion");

            if (gpfSchema == null)
            {
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            // inputTypes is never assigned in this initializer, so it keeps whatever default the
            // generated type gives it.
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "CseVersion",
                version = "1",
                progId = "Obrotro.Function.CseVersion",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                // The integer output is the descriptor's only declared parameter.
                                type = "integer"
                            }
                        }
                    }
                }
            });

            functionTypes.functionType = functionTypeList.ToArray();
        }

        /// <summary>
        /// Declares IntToByteArray, which takes an integer and returns a byteArray. It is the first
        /// of three methods that work against FunctionTypesNamespace.
        /// </summary>
        private void ImportIntToByteArrayFunction()
        {
            Log.Tracer.TraceInformation();

            // The namespace argument switches here to FunctionTypesNamespace, the same constant
            // EnsureUsingReference registers under the ft prefix.
            var gpfSchema = RetrieveFunctionType(FunctionTypesNamespace, "IntToByteArray");

            if (gpfSchema == null)
            {
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "IntToByteArray",
                version = "1",
                progId = "SelbeVel.GroupPolicyFramework.Handlers.IntToByteArrayFunction",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                inputTypes = new inputTypesForFunctionType()
                {
                    inputType = new abstractInputType[1]
                    {
                        new abstractInputType()
                        {
                            name = "default",
                            parameterTypes = new abstractParameterTypes()
                            {
                                parameterType = new abstractParameterType[1]
                                {
                                    new abstractParameterType()
                                    {
                                        // The single input is named parameter, the same name
                                        // StringToByteArray uses.
                                        name = "parameter",
                                        type = "integer"
                                    }
                                }
                            }
                        }
                    }
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                type = "byteArray"
                            }
                        }
                    }
                }
            });

            // As in the other methods, the descriptor is added only through this reassignment.
            functionTypes.functionType = functionTypeList.ToArray();
        }

        /// <summary>
        /// Declares StringToByteArray, the string counterpart of IntToByteArray: one string input
        /// and a byteArray output.
        /// </summary>
        private void ImportStringToByteArrayFunction()
        {
            Log.Tracer.TraceInformation();

            // A null result from the lookup skips the append and leaves the schema unchanged.
            var gpfSchema = RetrieveFunctionType(FunctionTypesNamespace, "StringToByteArray");

            if (gpfSchema == null)
            {
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "StringToByteArray",
                version = "1",
                progId = "SelbeVel.GroupPolicyFramework.Handlers.StringToByteArrayFunction",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                inputTypes = new inputTypesForFunctionType()
                {
                    inputType = new abstractInputType[1]
                    {
                        new abstractInputType()
                        {
                            name = "default",
                            parameterTypes = new abstractParameterTypes()
                            {
                                parameterType = new abstractParameterType[1]
                                {
                                    new abstractParameterType()
                                    {
                                        // Only the input type differs from IntToByteArray; the
                                        // name, variant and output type match.
                                        name = "parameter",
                                        type = "string"
                                    }
                                }
                            }
                        }
                    }
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                type = "byteArray"
                            }
                        }
                    }
                }
            });

            functionTypes.functionType = functionTypeList.ToArray();
        }
        
        /// <summary>
        /// Declares BitAnd, the only descriptor here with two inputs, left and right, both
        /// integers. It returns an integer.
        /// </summary>
        private void ImportLogicBitAndFunction()
        {
            Log.Tracer.TraceInformation();

            // The function is registered under the name BitAnd, which is shorter than the method
            // name.
            var gpfSchema = RetrieveFunctionType(FunctionTypesNamespace, "BitAnd");

            if (gpfSchema == null)
            {
                Log.Tracer.TraceExit("no schema");
                return;
            }

            var functionTypes = gpfSchema.functionTypes;

            var functionTypeList = new List<functionTypesFunctionType>(gpfSchema.functionTypes.functionType);
            functionTypeList.Add(new functionTypesFunctionType()
            {
                name = "BitAnd",
                version = "1",
                progId = "SelbeVel.GroupPolicyFramework.Handlers.BitAndFunction",
                handlerContext = functionTypesFunctionTypeHandlerContext.Item0,
                inputTypes = new inputTypesForFunctionType()
                {
                    inputType = new abstractInputType[1]
                    {
                        new abstractInputType()
                        {
                            name = "default",
                            parameterTypes = new abstractParameterTypes()
                            {
                                parameterType = new abstractParameterType[2]
                                {
                                    new abstractParameterType()
                                    {
                                        // The parameter array has exactly two slots, declared in
                                        // the order left then right.
                                        name = "left",
                                        type = "integer"
                                    },
                                    new abstractParameterType()
                                    {
                                        name = "right",
                                        type = "integer"
                                    }
                                }
                            }
                        }
                    }
                },
                outputType = new outputTypeForFunctionType()
                {
                    parameterTypes = new abstractParameterTypes()
                    {
                        parameterType = new abstractParameterType[1]
                        {
                            new abstractParameterType()
                            {
                                type = "integer"
                            }
                        }
                    }
                }
            });

            // The enlarged array is written back here, which completes the third addition to this
            // namespace's list.
            functionTypes.functionType = functionTypeList.ToArray();
        }
    }
}
