using Shared.Core.Models;
using System;
using System.Collections.Generic;

namespace Shared.Core.Caching
{
    /// <summary>
    /// This interface provides a abstraction point for interacting with a cache. 
    /// Implementations of it can be created and swapped to use different cache providers.
    /// </summary>
    public interface ICacheProvider
    {
        /// <summary>
        /// Get method that performs a string value lookup for the given key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        string Get(string key);

        /// <summary>
        /// Set method that sets a string value in the cache.
        /// </summary>
        /// <param name="key">Key to be cached.</param>
        /// <param name="value">Value of key to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        void Set(string key, string value, TimeSpan? timeToLive = null);

        /// <summary>
        /// Gets a serialized copy of the entity from the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to retrieve from cache</typeparam>
        /// <param name="id">Identity of the entity whose value is to be retrieved.</param>
        /// <returns>The fully deserialized entity.</returns>
        T Get<T>(string id)
            where T : ICachable;

        /// <summary>
        /// Serializes and saves an entity in the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to save in the cache.</typeparam>
        /// <param name="entity">Entity to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        void Set<T>(T entity, TimeSpan? timeToLive = null)
            where T : ICachable;

        /// <summary>
        /// Gets a serialized list of the entity from the cache
        /// </summary>
        /// <typeparam name="T">Type of entities in list to retrieve from cache</typeparam>
        /// <param name="key">Key that the list of entities is stored under</param>
        /// <returns>The list of fully deserialized entities.</returns>
        IEnumerable<T> GetList<T>(string key);

        /// <summary>
        /// Serializes and saves a list of entities in the cache
        /// </summary>
        /// <typeparam name="T">Type of the entity to save in the cache.</typeparam>
        /// <param name="items">List of entities to be cached.</param>
        /// <param name="timeToLive">Expiry that the key will have. Having no value makes the cache persist it forever or until evicition policy is triggered.</param>
        void SetList<T>(IEnumerable<T> items, TimeSpan? timeToLive = null)
            where T : ICachable;

        /// <summary>
        /// Invalidate Method that removes a key and its associated values based on the key specified.
        /// </summary>
        /// <param name="key">Key of associated values to remove</param>
        void Invalidate(string key);

        /// <summary>
        /// Invalidate Method that removes an entity and its associated values based on the key to be set.
        /// </summary>
        /// <typeparam name="T">Type of the entity to remove from the cache.</typeparam>
        /// <param name="id">ID of entity to remove</param>
        void Invalidate<T>(string id)
            where T : ICachable;
    }
}
