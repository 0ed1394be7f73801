using System.IO;

namespace Obrotro.Xaxd.Utils.Assembly
{
    /// <summary>
    /// Reads resources embedded in an assembly.
    /// </summary>
    public static class AssemblyExtensions
    {
        /// <summary>
        /// The text (UTF-8) of the embedded resource with this manifest name, or null when the
        /// assembly has none by that name.
        /// </summary>
        public static string GetEmbeddedResource(this System.Reflection.Assembly assembly, string name)
        {
            using (var stream = assembly.GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    return null;
                }

                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
