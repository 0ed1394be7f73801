/*
 * Holds the document's root configuration and the two namespace names that the other methods use
 * to find schemas and register function types.
 */
using Obrotro.Diagnostics.Tracing;
using Obrotro.GroupPolicy.XmlSchema;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Obrotro.GroupPolicy.Document
{
    [SupportedOSPlatform("windows")]
    public partial class Document
    {
        public gpfConfiguration GpfRootNode { get; }

        private const string TemplatesGpfxNamespace = "Obrotro.Policy.Templates";
        private const string FunctionTypesNamespace = "SelbeVel.GroupPolicyFramework.FunctionTypes";
    }
}
