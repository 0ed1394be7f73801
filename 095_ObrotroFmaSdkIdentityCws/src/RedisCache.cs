/*
 * Stores values as JSON strings in Redis under string keys, sharing one lazily created connection
 * per closed generic type. A constructor must run first because it sets the static connection
 * string that the lazy factory reads on first use. Every operation catches exceptions, logs them
 * and returns a fallback instead of throwing.
 */
using System;
using Obrotro.Fma.Sdk.Identity.Interface;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Newtonsoft.Json;
using StackExchange.Redis;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    public class RedisCache<TValue> : ICacheEx<string, TValue>
    {
        private const int defaultKeepAliveTimeInMinutes = 60;

        /// <summary>
        /// Static, so later constructors overwrite it, but only the value present at the first
        /// connection access is ever used.
        /// </summary>
        private static string connectionString;

        private readonly int keepAliveInMinutes;
        private readonly JsonSerializerSettings settings;
        /// <summary>
        /// Lazy's default thread-safe mode builds the multiplexer once. AbortOnConnectFail set to
        /// false lets Connect return without a live server, so failures show up as exceptions in
        /// individual calls, where they are caught.
        /// </summary>
        private static readonly Lazy<ConnectionMultiplexer> lazyConnection = new Lazy<ConnectionMultiplexer>(() =>
        {
            ConfigurationOptions options = ConfigurationOptions.Parse(connectionString);
            options.AbortOnConnectFail = false;
            return ConnectionMultiplexer.Connect(options);

        });

        public RedisCache(ICacheExSettings settings)
        {
            if (settings != null)
            {
                connectionString = settings.ConnectionString;
                // Entries live for twice the configured time, for example 15 minutes gives 30. A
                // zero or negative setting falls back to 2 × 60 = 120. With null settings the
                // value stays 0.
                keepAliveInMinutes = 2 * settings.TimeToLiveInMinutes;
                if (0 >= keepAliveInMinutes)
                {
                    keepAliveInMinutes = 2 * RedisCache<TValue>.defaultKeepAliveTimeInMinutes;
                }
            }

            // With TypeNameHandling.None, no type names are written, so values deserialize only as
            // TValue. EscapeHtml escapes HTML characters inside strings.
            this.settings = new JsonSerializerSettings
            {
                StringEscapeHandling = StringEscapeHandling.EscapeHtml,
                TypeNameHandling = TypeNameHandling.None
            };
        }

        private static ConnectionMultiplexer Connection
        {
            get
            {
                return lazyConnection.Value;
            }
        }

        public TValue TryGetValue(string key)
        {
            RedisValue value;
            try
            {
                IDatabase cache = Connection.GetDatabase();
                value = cache.StringGet(key);
                // A missing key and a stored empty string both yield default(TValue).
                if (!value.HasValue || string.IsNullOrEmpty(value.ToString()))
                {
                    return default(TValue);
                }

                return JsonConvert.DeserializeObject<TValue>(value.ToString(), settings);
            }
            catch (Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr($"RedisCache.TryGetValue Exception: {e.Message}") ;
                return default(TValue);
            }
        }

        public void Remove(string key)
        {
            try
            {
                IDatabase cache = Connection.GetDatabase();
                cache.KeyDelete(key);
            }
            catch (Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr($"RedisCache.Remove Exception: {e.Message}");
                return;
            }
        }

        public void Add(string key, TValue value)
        {
            // Uses the doubled keep-alive time computed in the constructor.
            this.Add(key, value, TimeSpan.FromMinutes(keepAliveInMinutes));
        }

        public void Add(string key, TValue value, TimeSpan expiry)
        {
            try
            {
                IDatabase cache = Connection.GetDatabase();  
                // Serializes against the declared TValue, not the runtime type of value.
                string jsonSerializeObject = JsonConvert.SerializeObject(value, typeof(TValue), settings);

                cache.StringSet(key, jsonSerializeObject, expiry);
            }
            catch (Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr($"RedisCache.Add Exception: {e.Message}");
                return;
            }
          
        }

        public bool IsValueEmpty(string key)
        {
            try
            {
                IDatabase cache = Connection.GetDatabase();
                RedisValue value = cache.StringGet(key);
                // Unlike TryGetValue, a stored empty string counts as present here.
                return !value.HasValue;
            }
            catch (Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr($"RedisCache.IsValueEmpty Exception: {e.Message}");
                // A failed lookup is reported as empty.
                return true;
            }
        }

        public bool Contains(string key)
        {
            try
            {
                IDatabase cache = Connection.GetDatabase();
                // Checks only that the key exists, whatever its value; a failure reports false.
                return cache.KeyExists(key);
            }
            catch (Exception e)
            {
                StaticLogHelper<StaticFmaLogBuilder>.TraceErr($"RedisCache.Contains Exception: {e.Message}");
               return false; 
            }
        }
    }
}
