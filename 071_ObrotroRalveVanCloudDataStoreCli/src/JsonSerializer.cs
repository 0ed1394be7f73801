using System.Diagnostics.CodeAnalysis;
using System.IO;
using Newtonsoft.Json;
using RestSharp.Serializers;

namespace Obrotro.RalveVan.Cloud.DataStore.Client;

// System.Text is still not as robust as Newtonsoft, because it doesn't do some things like DateTimeOffset.MinValue correctly.
// Following the advice of https://github.com/dotnet/runtime/issues/2054 and others, switching back to Newtonsoft

/// <summary>
/// A simple JSON serializer.
/// </summary>
[SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification="This is the REST client.")]
public sealed class JsonSerializer : ISerializer
{
    private readonly Newtonsoft.Json.JsonSerializer _serializer;

    /// <summary>
    ///     Default serializer
    /// </summary>
    public JsonSerializer()
    {
        ContentType = "application/json";
        // Unknown JSON members are ignored on read, and null and default values are always written
        // out, so a receiver sees every property.
        _serializer = new Newtonsoft.Json.JsonSerializer()
        {
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Include,
            DefaultValueHandling = DefaultValueHandling.Include
        };
    }

    /// <summary>
    ///         Default serializer with overload for allowing custom Json.NET settings
    /// </summary>
    public JsonSerializer(Newtonsoft.Json.JsonSerializer serializer)
    {
        ContentType = "application/json";
        // The supplied serializer is used as given, with none of the default settings applied; a
        // null one is only found at the first Serialize call.
        _serializer = serializer;
    }

    /// <summary>
    ///     Unused for JSON Serialization
    /// </summary>
    public string? DateFormat { get; set; }

    /// <summary>
    ///     Unused for JSON Serialization
    /// </summary>
    public string? RootElement { get; set; }

    /// <summary>
    ///     Unused for JSON Serialization
    /// </summary>
    public string? Namespace { get; set; }

    /// <summary>
    ///     Content type for serialized content
    /// </summary>
    public string ContentType { get; set; }

    /// <summary>
    ///     Serialize the object as JSON
    /// </summary>
    /// <param name="obj">Object to serialize</param>
    /// <returns>JSON as String</returns>
    public string Serialize(object obj)
    {
        using var stringWriter = new StringWriter();
        using var jsonWriter = new JsonTextWriter(stringWriter);
        // Indented output makes bodies larger but easier to read in logs; it does not change what
        // a receiver parses.
        jsonWriter.Formatting = Formatting.Indented;
        jsonWriter.QuoteChar = '"';

        // The writers are disposed by the using statements only after the text has been read from
        // the StringWriter, so the result is complete.
        _serializer.Serialize(jsonWriter, obj);
        return stringWriter.ToString();
    }
}
