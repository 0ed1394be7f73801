/*
 * Loads a List of TDataType from the XML file that SerializationPathHelper names for that type. A
 * missing file, or any exception along the way, gives an empty list, so callers never get null.
 */
using System;
using System.Collections.Generic;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using StaticLogHelper = Obrotro.Fma.Sdk.Utilities.Logging.StaticLogHelper<Obrotro.Fma.Sdk.Utilities.StaticFmaLogBuilder>;

namespace Obrotro.ConfigurationLogging.Sdk
{
    public static class SerializationHelper
    {
        public static IEnumerable<TDataType> TryDeserialize<TDataType>()
        {
            List<TDataType> retList = null;
            string serializedDataPath = null;

            try
            {
                serializedDataPath = SerializationPathHelper.GetSerializationPathByType(typeof (TDataType));

                if(File.Exists(serializedDataPath))
                {
					// Safe use of XmlSerializer - delegate function to perform deserialization
					var serializer = new XmlSerializer(typeof(List<TDataType>));
					using (StreamReader reader = new StreamReader(serializedDataPath))
					{
						var xmlReaderSettings = new XmlReaderSettings
						{
							XmlResolver = null
						};
						// A null XmlResolver stops the reader from resolving external entities or
						// DTD references.
						using (XmlReader xmlReader = XmlReader.Create(reader, xmlReaderSettings))
						{
							retList = (List<TDataType>)serializer.Deserialize(xmlReader);
						}
					}
				}
            }
            catch (Exception e)
            {
                // serializedDataPath is still null here if the path lookup itself threw.
                StaticLogHelper.TraceMsg("Error occurred deserializing '{0}'", serializedDataPath);
                StaticLogHelper.TraceMsg("{0}", e.ToString());
            }
            retList = retList ?? new List<TDataType>();
            return retList;
        }
    }
}
