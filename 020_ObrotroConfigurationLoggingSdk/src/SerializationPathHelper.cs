/*
 * Builds the XML file path for a type from its short Name plus ".xml", in the folder of this
 * assembly. Example: KeyValuePairSerializable`2 gives KeyValuePairSerializable`2.xml whatever its
 * type arguments.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using System;
using System.IO;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class SerializationPathHelper
    {
        public static string GetSerializationPathByType(Type type)
        {
            string serializedDataFilename = type.Name + ".xml";
            string filePath = Path.Combine(EnvironmentHelper.ExecutingDirectory, serializedDataFilename);
            StaticLogHelper.TraceMsg("Obtained serialization path for type '{0}' as '{1}'", type, filePath);
            return filePath;
        }
    }
}
