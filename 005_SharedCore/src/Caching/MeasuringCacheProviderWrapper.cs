using Shared.Core.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Shared.Core.Models;
using Shared.Core.Utilities;

namespace Shared.Core.Caching
{
    /// <summary>
    /// Telemetry wrapped for all cache provider objects.
    /// </summary>
    /// <typeparam name="TInnerCache"></typeparam>
    public class MeasuringCacheProviderWrapper<TInnerCache> : ICacheProvider
        where TInnerCache : class, ICacheProvider
    {
        /// <summary>
        /// Returns an object that contains connection information on the given cache provider for telemetry
        /// </summary>
        private readonly string _cacheConfig;

        /// <summary>
        /// Gets the wrapped ICacheProvider object.
        /// </summary>
        public TInnerCache InnerCache { get; }

        /// <summary>
        /// Constructor for Caching Telemetry wrapper
        /// </summary>
        /// <param name="inner">ICacheProvider object whose methods are overriden</param>
        public MeasuringCacheProviderWrapper(TInnerCache inner)
        {
            Check.IfNull(inner).ThrowArgumentNullException(nameof(inner));

            InnerCache = inner;
            _cacheConfig = (InnerCache as ICacheProviderTelemetry)?.ConnectionInformation;
        }

        /// <summary>
        /// Gets a preset-up CallPerformanceMetric object for a method wrapped by telemetry for the current object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="caller"></param>
        /// <returns></returns>
        private CallPerformanceMetric GetCallPerf<T>([CallerMemberName] string caller = null)
        {
            return new CallPerformanceMetric("CacheOperation")
            {
                ServiceName = InnerCache.GetType().Name,
                ActionName = caller,
                CallPoint = typeof(T).Name,
                Endpoint = _cacheConfig
            };
        }

        /// <summary>
        /// Gets a preset-up CallPerformanceMetric object for a method wrapped by telemetry for the current object, w/o generic.
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        private CallPerformanceMetric GetCallPerf([CallerMemberName] string caller = null)
        {
            return new CallPerformanceMetric("CacheOperation")
            {
                ServiceName = InnerCache.GetType().Name,
                ActionName = caller,
                Endpoint = _cacheConfig
            };
        }

        /// <summary>
        /// Get method that performs a string value lookup for the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string Get(string key)
        {
            return GetCallPerf().CallWrapped(() => { return InnerCache.Get(key); },
                (perf, result) => { perf.ReturnStatus = (result == null) ? "Miss" : "Hit"; });
        }

        /// <summary>
        /// Set method that sets a string value in the cache.
        /// </summary>
        /// <param name="key">Key to be cached.</param>
        /// <param name="value">Value of key to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        public void Set(string key, string value, TimeSpan? timeToLive = null)
        {
            GetCallPerf().CallWrapped(() => { InnerCache.Set(key, value, timeToLive); });
        }
        
        /// <summary>
        /// Gets a serialized copy of the entity from the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to retrieve from cache</typeparam>
        /// <param name="id">Identity of the entity whose value is to be retrieved.</param>
        /// <returns>The fully deserialized entity.</returns>
        public T Get<T>(string id) where T : ICachable
        {
            return GetCallPerf<T>().CallWrapped(() => { return InnerCache.Get<T>(id); },
                (perf, result) => { perf.ReturnStatus = (result == null) ? "Miss" : "Hit"; });
        }

        /// <summary>
        /// Serializes and saves an entity in the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to save in the cache.</typeparam>
        /// <param name="entity">Entity to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        public void Set<T>(T entity, TimeSpan? timeToLive = null) where T : ICachable
        {
            GetCallPerf<T>().CallWrapped(() => { InnerCache.Set(entity, timeToLive); });
        }

        /// <summary>
        /// Gets a serialized list of the entity from the cache
        /// </summary>
        /// <typeparam name="T">Type of entities in list to retrieve from cache</typeparam>
        /// <param name="key">Key that the list of entities is stored under</param>
        /// <returns>The list of fully deserialized entities.</returns>
        public IEnumerable<T> GetList<T>(string key)
        {
            return GetCallPerf<T>().CallWrapped(() => { return InnerCache.GetList<T>(key); },
                (perf, result) => { perf.ReturnStatus = (result == null) ? "Miss" : "Hit"; });
        }

        /// <summary>
        /// Serializes and saves a list of entities in the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to save in the cache.</typeparam>
        /// <param name="items">List of entities to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        public void SetList<T>(IEnumerable<T> items, TimeSpan? timeToLive = null) where T : ICachable
        {
            GetCallPerf<T>().CallWrapped(() => { InnerCache.SetList(items, timeToLive); });
        }

        /// <summary>
        /// Invalidate Method that removes a key and its associated values based on the key specified.
        /// </summary>
        /// <param name="key">Key of associated values to remove</param>
        public void Invalidate(string key)
        {
            GetCallPerf().CallWrapped(() => { InnerCache.Invalidate(key); });
        }
        
        /// <summary>
        /// Invalidate Method that removes an entity and its associated values based on the key to be set.
        /// </summary>
        /// <typeparam name="T">Type of the entity to remove from the cache.</typeparam>
        /// <param name="id">ID of entity to remove</param>
        public void Invalidate<T>(string id) where T : ICachable
        {
            GetCallPerf<T>().CallWrapped(() => { InnerCache.Invalidate<T>(id); });
        }
    }
}
