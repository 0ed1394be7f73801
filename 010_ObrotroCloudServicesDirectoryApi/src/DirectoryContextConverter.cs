using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    /// <summary>
    /// Serializes and Deserializes the polymorphic <see cref="IDirectoryContext"/>
    /// </summary>
    public sealed class DirectoryContextConverter : JsonConverter
    {
        /// <summary>
        /// Gets the specific types that are derived from IDirectoryContext
        /// </summary>
        private static Dictionary<Models.IdentityProvider, Type> IdentityProviderTypeMap
        {
            get
            {
                return new Dictionary<Models.IdentityProvider, Type>
                {
                    { Models.IdentityProvider.All, typeof(DirectoryContext) },
                    { Models.IdentityProvider.AD, typeof(DirectoryContextAd) },
                    { Models.IdentityProvider.AzureAD, typeof(DirectoryContextAzureAd) },
                    { Models.IdentityProvider.Google, typeof(DirectoryContextGoogle) },
                    { Models.IdentityProvider.Okta, typeof(DirectoryContextOkta) }
                };
            }
        }

        /// <summary>
        /// Determines if this converter can be used to serialize or deserialize an object
        /// </summary>
        /// <param name="objectType">The type of the object passed</param>
        /// <returns>True if objectType is <see cref="IDirectoryContext"/></returns>
        public override bool CanConvert(Type objectType)
        {
            // Only the interface itself matches. Concrete context types use the default contract,
            // so Populate does not re-enter this converter for them.
            return objectType == typeof(IDirectoryContext);
        }

        /// <summary>
        /// The base behavior will be used for writing
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                // Returning false makes the serializer write with its default behavior, so
                // WriteJson is not called by it.
                return false;
            }
        }

        /// <summary>
        /// Not supported. The basic conventions will suffice.
        /// </summary>
        /// <param name="writer">Json writer</param>
        /// <param name="value">the object to serialize</param>
        /// <param name="serializer">Serializer</param>
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Deserializes an object into the type indicated by the IdentityProvider type
        /// </summary>
        /// <param name="reader">The JSON reader</param>
        /// <param name="objectType">the type of the resulting object</param>
        /// <param name="existingValue">An existing object to populate; a new one is created if it is null or of another type</param>
        /// <param name="serializer">The serializer to use.</param>
        /// <returns>The populated object, or null if the JSON is not an object</returns>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // JToken.Load consumes the whole current token from the reader. A JSON null, array or
            // scalar is not a JObject, so it yields null.
            JObject jObject = JToken.Load(reader) as JObject;
            if (jObject == null)
            {
                return null;
            }

            // The property name matches in any case, so "identityProvider" and "IdentityProvider"
            // are both accepted.
            var identityProviderValue = jObject.GetValue(nameof(IDirectoryContext.IdentityProvider), StringComparison.OrdinalIgnoreCase);
            if (identityProviderValue == null)
            {
                throw new InvalidOperationException("Invalid object.");
            }

            if (!Enum.TryParse(identityProviderValue.ToString(), true, out Models.IdentityProvider identityProvider))
            {
                throw new InvalidOperationException("Unknown Identity Provider Type");
            }

            // A numeric string such as "99" passes Enum.TryParse even when it names no provider,
            // and then this lookup throws KeyNotFoundException.
            Type realType = IdentityProviderTypeMap[identityProvider];

            // A supplied instance is reused only when its type matches exactly. Otherwise the
            // contract resolver creates a fresh one, so the resolver's settings apply.
            if (existingValue == null || existingValue.GetType() != realType)
            {
                existingValue = serializer.ContractResolver.ResolveContract(realType).DefaultCreator();
            }

            // The original reader has already been consumed, so the buffered object is replayed
            // through a reader of its own.
            using (JsonReader jObjectReader = jObject.CreateReader())
            {
                serializer.Populate(jObjectReader, existingValue);
            }

            return existingValue;
        }

        internal static DirectoryContextConverter Sample => new DirectoryContextConverter();
    }
}
