/*
 * Reads polymorphic IAuthenticationProfile JSON with Json.NET. ReadJson loads the object and
 * chooses a concrete profile class from its "AuthorizationProfileType" string. It then
 * deserializes into that class through a private serializer, which the constructor builds from the
 * given contract resolver and converters. Writing is not handled here.
 */
using Obrotro.Xaxd.Authentication.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Obrotro.Xaxd.Authentication.Profiles
{
    internal sealed class ProfilesConverter : JsonConverter
    {
        private readonly JsonSerializer _jsonSerializer;

        public ProfilesConverter(Newtonsoft.Json.Serialization.IContractResolver contractResolver, ICollection<JsonConverter> converters)
        {
            // CreateDefault applies JsonConvert.DefaultSettings, and the given converters and
            // resolver are layered on top. A null argument keeps the default.
            _jsonSerializer = JsonSerializer.CreateDefault();
            if (converters != null)
            {
                foreach (var converter in converters)
                {
                    _jsonSerializer.Converters.Add(converter);
                }
            }

            if (contractResolver != null)
            {
                _jsonSerializer.ContractResolver = contractResolver;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return typeof(IAuthenticationProfile).IsAssignableFrom(objectType);
        }

        /// <summary>
        /// With CanWrite false, the serializer writes profiles with its normal contract and does
        /// not call WriteJson.
        /// </summary>
        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue,
            JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            // Deserializing through _jsonSerializer instead of the serializer passed in matters.
            // Every concrete profile also passes CanConvert, so a serializer with this converter
            // registered would send ToObject back into ReadJson.
            var profileJObject = JObject.Load(reader);

            // The match is exact and case-sensitive; "Cwc" and "ObviNex" both map to the
            // cloud profile.
            var authzType = profileJObject["AuthorizationProfileType"]?.Value<string>();

            // Any other value, or a missing property, yields null rather than an exception.
            switch (authzType)
            {
                case "Cwc":
                    return profileJObject.ToObject<ObviNexAuthenticationProfile>(_jsonSerializer);
                case "ObviNex":
                    return profileJObject.ToObject<ObviNexAuthenticationProfile>(_jsonSerializer);
                case "AzureAD":
                    return profileJObject.ToObject<AzureAdAuthenticationProfile>(_jsonSerializer);
                case "Bearer":
                    return profileJObject.ToObject<BearerTokenAuthenticationProfile>(_jsonSerializer);
                case "Windows":
                    return profileJObject.ToObject<WindowsUserAuthenticationProfile>(_jsonSerializer);
                default:
                    return null;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
