/*
 * Stores strings in the process-wide default MemoryCache and adds typed access on top. An
 * ICachable entity is serialized to JSON under a key built from its type name and Id, and read
 * back by deserializing. Because the cache is MemoryCache.Default, all instances share the same
 * entries, and nothing survives a process restart.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

using Newtonsoft.Json;
using Shared.Core.Models;

using Shared.Core.Utilities;

namespace Shared.Core.Caching
{
    /// <summary>
    /// A cache provider implementation using in-memory cache.
    /// </summary>
    public class InMemoryCacheProvider : ICacheProvider
    {
        private static readonly MemoryCache Cache = MemoryCache.Default;

        public string Get(string key)
        {
            Check.IfNullOrEmpty(key).ThrowArgumentNullException(nameof(key));
            var res = Cache.Get(key);
            // Values are stored as strings, so ToString returns them unchanged. A missing or
            // expired key gives null.
            return res == null ? null : res.ToString();
        }

        public T Get<T>(string id)
            where T : ICachable
        {
            Check.IfNullOrEmpty(id).ThrowArgumentNullException(nameof(id));
            var jsonStr = Get(GetKey<T>(id));
            if (!string.IsNullOrEmpty(jsonStr))
            {
                return JsonConvert.DeserializeObject<T>(jsonStr);
            }

            // A missing entry returns default(T), which is null for reference types.
            return default(T);
        }

        public IEnumerable<T> GetList<T>(string key)
        {
            var jsonStr = Get(key);
            return string.IsNullOrEmpty(jsonStr) ? null : JsonConvert.DeserializeObject<List<T>>(jsonStr);
        }

        public void Invalidate(string key)
        {
            Cache.Remove(key);
        }

        public void Invalidate<T>(string id)
            where T : ICachable
        {
            Invalidate(GetKey<T>(id));
        }

        public void Set(string key, string value, TimeSpan? timeToLive = null)
        {
            Check.IfNullOrEmpty(key).ThrowArgumentNullException(nameof(key));
            if (timeToLive.HasValue)
            {
                // Expiration is absolute: a five-minute TTL set at 10:00 expires at 10:05 however
                // often the entry is read.
                var expirationTime = DateTimeOffset.Now + timeToLive.Value;
                Cache.Set(key, value, expirationTime);
            }
            else
            {
                // Without a TTL the entry never expires and stays until it is removed or evicted
                // under memory pressure.
                Cache.Set(key, value, null);
            }
        }

        public void Set<T>(T entity, TimeSpan? timeToLive = null)
            where T : ICachable
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            Check.IfNullOrEmptyOrBlank(entity.Id).ThrowArgumentNullException("entity.id");
            Set(GetKey<T>(entity.Id), JsonConvert.SerializeObject(entity), timeToLive);
        }

        public void SetList<T>(IEnumerable<T> items, TimeSpan? timeToLive = null)
            where T : ICachable
        {
            // The list is stored under the entity type's name, the key GetList reads.
            Set(typeof(T).Name, JsonConvert.SerializeObject(items), timeToLive);
        }

        private static string GetKey<T>(string id)
            where T : ICachable
        {
            // Example: an entity of type Order with Id 42 is stored under "Order:42", so the same
            // id under another type does not collide.
            return typeof(T).Name + ":" + id;
        }
    }
}
