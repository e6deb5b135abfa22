using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using Shared.Core.Configuration;
using Shared.Core.Logging;
using Shared.Core.Models;
using Shared.Core.Utilities;
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Core.Caching
{
    /// <summary>
    /// Cache provider backed by a Redis cache.
    /// </summary>
    public partial class RedisCacheProvider : ICacheProvider, ICacheProviderTelemetry
    {
        /// <summary>
        /// Shared connection to the Redis cache.
        /// </summary>
        private static volatile ConnectionMultiplexer _connection;

        /// <summary>
        /// Explicitly supplied database, used instead of the shared connection when set.
        /// </summary>
        private readonly IDatabase _cache;

        /// <summary>
        /// Connection information used for telemetry.
        /// </summary>
        private static string _telemetryConfigInfo;

        /// <summary>
        /// Lock guarding the creation of the shared connection.
        /// </summary>
        private static readonly object SyncLock = new object();

        /// <summary>
        /// Gets the connection information of the cache for telemetry.
        /// </summary>
        public string ConnectionInformation
        {
            get { return _telemetryConfigInfo; }
        }

        /// <summary>
        /// Constructor that connects to the cache described by the application settings.
        /// </summary>
        /// <param name="applicationSettings">Application settings holding the cache connection string.</param>
        [InjectionConstructor]
        public RedisCacheProvider(IApplicationSettings applicationSettings)
        {
            Check.IfNull(applicationSettings).ThrowArgumentNullException(nameof(applicationSettings));

            if (_connection == null)
            {
                lock (SyncLock)
                {
                    if (_connection == null)
                    {
                        var options = ConfigurationOptions.Parse(applicationSettings.GetSetting<string>(SharedConstants.Configs.CacheConnectionString));
                        options.AbortOnConnectFail = false;
                        _connection = ConnectionMultiplexer.Connect(options);
                        _telemetryConfigInfo = string.Format("{0}, timeout={1}", options.EndPoints.FirstOrDefault(), options.ResponseTimeout);
                    }
                }
            }
        }

        /// <summary>
        /// Constructor that uses the given database.
        /// </summary>
        /// <param name="cache">Database to use.</param>
        public RedisCacheProvider(IDatabase cache)
        {
            Check.IfNull(cache).ThrowArgumentNullException(nameof(cache));

            _cache = cache;
        }

        /// <summary>
        /// Get method that performs a string value lookup for the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Get(string key)
        {
            Check.IfNullOrEmpty(key).ThrowArgumentNullException(nameof(key));

            var database = _cache ?? _connection.GetDatabase();
            RedisValue value;
            try
            {
                value = database.StringGet(key);
            }
            catch (TimeoutException ex)
            {
                EventTrace.Log.Warning("Timeout occurred on Redis cache query for Key: " + key, ex);
                value = RedisValue.Null;
            }

            return value.IsNull ? null : value.ToString();
        }

        /// <summary>
        /// Set method that sets a string value in the cache.
        /// </summary>
        /// <param name="key">Key to be cached.</param>
        /// <param name="value">Value of key to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        public void Set(string key, string value, TimeSpan? timeToLive = null)
        {
            Check.IfNullOrEmpty(key).ThrowArgumentNullException(nameof(key));

            (_cache ?? _connection.GetDatabase()).StringSet(key, value, timeToLive);
        }

        /// <summary>
        /// Gets a serialized copy of the entity from the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to retrieve from cache</typeparam>
        /// <param name="id">Identity of the entity whose value is to be retrieved.</param>
        /// <returns>The fully deserialized entity.</returns>
        public T Get<T>(string id) where T : ICachable
        {
            Check.IfNullOrEmpty(id).ThrowArgumentNullException(nameof(id));

            string cached = Get(GetKey<T>(id));
            if (!string.IsNullOrEmpty(cached))
            {
                return Deserialize<T>(cached);
            }

            return default(T);
        }

        /// <summary>
        /// Serializes and saves an entity in the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to save in the cache.</typeparam>
        /// <param name="entity">Entity to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        public void Set<T>(T entity, TimeSpan? timeToLive = null) where T : ICachable
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            Check.IfNullOrEmptyOrBlank(entity.Id).ThrowArgumentNullException("entity.id");

            Set(GetKey<T>(entity.Id), Serialize(entity), timeToLive);
        }

        /// <summary>
        /// Gets a serialized list of the entity from the cache
        /// </summary>
        /// <typeparam name="T">Type of entities in list to retrieve from cache</typeparam>
        /// <param name="key">Key that the list of entities is stored under</param>
        /// <returns>The list of fully deserialized entities, or null when the key is not cached.</returns>
        public IEnumerable<T> GetList<T>(string key)
        {
            string cached = Get(key);
            return string.IsNullOrEmpty(cached) ? null : Deserialize<List<T>>(cached);
        }

        /// <summary>
        /// Serializes and saves a list of entities in the cache, under the name of the entity type (the key GetList reads).
        /// </summary>
        /// <typeparam name="T">Type of the entity to save in the cache.</typeparam>
        /// <param name="items">List of entities to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        public void SetList<T>(IEnumerable<T> items, TimeSpan? timeToLive = null) where T : ICachable
        {
            Set(typeof(T).Name, Serialize(items), timeToLive);
        }

        /// <summary>
        /// Invalidate Method that removes a key and its associated values based on the key specified.
        /// </summary>
        /// <param name="key">Key of associated values to remove</param>
        public void Invalidate(string key)
        {
            (_cache ?? _connection.GetDatabase()).KeyDelete(key);
        }

        /// <summary>
        /// Invalidate Method that removes an entity and its associated values based on the key to be set.
        /// </summary>
        /// <typeparam name="T">Type of the entity to remove from the cache.</typeparam>
        /// <param name="id">ID of entity to remove</param>
        public void Invalidate<T>(string id) where T : ICachable
        {
            (_cache ?? _connection.GetDatabase()).KeyDelete(GetKey<T>(id));
        }

        /// <summary>
        /// Builds the cache key of an entity from its type and ID.
        /// </summary>
        private static string GetKey<T>(string id) where T : ICachable
        {
            return typeof(T).Name + ":" + id;
        }

        /// <summary>
        /// Deserializes a cached JSON value.
        /// </summary>
        private static T Deserialize<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        /// <summary>
        /// Serializes a value to JSON for caching.
        /// </summary>
        private static string Serialize<T>(T value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
