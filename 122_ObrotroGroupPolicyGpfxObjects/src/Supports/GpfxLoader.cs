/*
 * Finds the policy definitions packaged in this assembly. GetGpfxNodes reads every embedded
 * resource ending in .gpfx, cleans each line by line, parses it as XML and gathers all
 * enumerationType and administratorSettingType elements. GetGpfxTypes reflects over exported types
 * to pick out setting classes and enums by their Description attribute. GetResources builds a
 * ResourceManager for each embedded .resources file. The methods keep no shared state, so they can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;

using Obrotro.Diagnostics.Tracing;
using System.Xml.XPath;

namespace Obrotro.GroupPolicy.GpfxObjects.Supports
{
    public static class GpfxLoader
    {
		/// <summary>
		/// Both flags test the loaded assembly's file path with a case-sensitive substring match.
		/// Any path containing "Broker" makes IsCalledByBroker true, and any containing
		/// "Orchestration" does the same for IsCalledByRestApi.
		/// </summary>
		internal static Lazy<bool> IsCalledByBroker => new Lazy<bool>(() => Assembly.GetExecutingAssembly().Location.Contains("Broker"));
		
		internal static Lazy<bool> IsCalledByRestApi => new Lazy<bool>(() => Assembly.GetExecutingAssembly().Location.Contains("Orchestration"));
		/// <summary>
		/// Appends to the caller's collections instead of returning new ones, so GetGpfxNodes can
		/// pool results from several resources into one pair of lists.
		/// </summary>
		static void GetGpfxNode(Stream gpfxStream, ICollection<XElement> settings, ICollection<XElement> enumNodes)
		{			
			Log.Tracer.TraceEntry(new TC(44, "GetGpfxNode", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "GetGpfxNode");
			// Disposing the StreamReader also closes gpfxStream.
			using (var sr = new StreamReader(gpfxStream))
			{
				var info = new System.Text.StringBuilder(); 
				using (var writer = new StringWriter(info))
				{
					while (true)
					{
						var line = sr.ReadLine();
						if (line == null)
						{
							break;
						}
						
						
						// Any line containing "using namespace" is left out of the XML text
						// entirely.
						if (!line.Contains("using namespace"))
						{
							// The default namespace declaration is removed, whether it stands
							// alone on a line or inline. Elements then parse with no namespace, so
							// the unprefixed XPath names below can match them. If the declaration
							// stayed, "//enumerationType" would find nothing.
							if (line.Trim() == "xmlns=\"Framework.xsd\"") { continue; }
							
							if (line.Trim().Contains("xmlns=\"Framework.xsd\"")) { line = line.Replace("xmlns=\"Framework.xsd\"", ""); }
							
							writer.WriteLine(line);
						}

						
					}
					
				}
				
				using (var stringReader = new StringReader(info.ToString()))
				{
					// XDocument.Load throws XmlException if the cleaned text is not well formed.
					var xmlDoc = XDocument.Load(stringReader);
					// "//" matches at any depth, and results are appended in document order.
					xmlDoc.XPathSelectElements("//enumerationType").ToList().ForEach(enumNodes.Add);
					xmlDoc.XPathSelectElements("//administratorSettingType").ToList().ForEach(settings.Add);
					Log.Tracer.TraceExit(new TC(69, "GetGpfxNode", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "Done");
				}
			}
		}

        public static Tuple<List<XElement>, List<XElement>> GetGpfxNodes()
        {
            Log.Tracer.TraceEntry(new TC(78, "GetGpfxNodes", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "GetGpfxNodes");
            var me = Assembly.GetExecutingAssembly();
            var settingsList = new List<XElement>();
			var enumNodes = new List<XElement>();
            // Resources are handled in the order GetManifestResourceNames returns them. Each
            // file's nodes follow the previous file's nodes in both lists.
            foreach (var resource in me.GetManifestResourceNames())
            {
                // The suffix test ignores case, so ".GPFX" also counts.
                if (!resource.EndsWith(".gpfx", StringComparison.InvariantCultureIgnoreCase))
                    continue;

                GetGpfxNode(me.GetManifestResourceStream(resource), settingsList, enumNodes);
            }

            // Item1 holds the setting elements and Item2 the enumeration elements, the same order
            // GetGpfxTypes uses for types.
            var result = new Tuple<List<XElement>, List<XElement>>(settingsList, enumNodes);
            Log.Tracer.TraceExit(new TC(93, "GetGpfxNodes", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "Done");
            return result;
        }

        public static Tuple<List<Type>, List<Type>> GetGpfxTypes()
        {
            Log.Tracer.TraceEntry(new TC(103, "GetGpfxTypes", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "GetGpfxTypes");
            var knownSettings = new List<Type>();
			var knownEnums = new List<Type>();

            foreach (var t in Assembly.GetExecutingAssembly().GetExportedTypes())
            {
                // Only attributes declared directly on the type count (inherit is false), and only
                // the first one is read.
                var descAttributes = (DescriptionAttribute[])t.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // Types with no Description attribute are skipped entirely, enums included, so an
                // enum must carry a Description to be listed.
                if (descAttributes.Length == 0) { continue; }
                var attrib = descAttributes[0].Description;
                if (!string.IsNullOrEmpty(attrib))
                {
                    // The match is exact and case-sensitive.
                    if (attrib == "ObrotroGpfxSetting")
                    {
                        knownSettings.Add(t);
                    }
                }

				// Any described enum except one marked "IsState" counts as an enumeration type;
				// this test runs even when the Description text is empty.
				if (t.IsEnum && attrib != "IsState")
				{
                    knownEnums.Add(t);	
				}                    
            }

            var result = new Tuple<List<Type>, List<Type>>(knownSettings, knownEnums);
            Log.Tracer.TraceExit(new TC(127, "GetGpfxTypes", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "Done");
            return result;
        }

        public static List<ResourceManager> GetResources()
        {
            Log.Tracer.TraceEntry(new TC(137, "GetResources", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supports\GpfxLoader.cs"), "GetResources");
            var me = Assembly.GetExecutingAssembly();
            // Strips the ".resources" suffix to get the base name ResourceManager expects:
            // "A.B.Strings.resources" becomes "A.B.Strings".
            return (from r in me.GetManifestResourceNames() where r.EndsWith(".resources", StringComparison.InvariantCultureIgnoreCase) let r2 = r.Remove(r.Length - ".resources".Length) select new ResourceManager(r2, me)).ToList();
        }
    }
}
