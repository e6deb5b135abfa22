/*
 * Runs the same cache checks against InMemoryCacheProvider and RedisCacheProvider, picked by
 * NewCache from a kind string. It also checks the metrics that MeasuringCacheProviderWrapper logs.
 * String keys and entity ids come from new GUIDs, so repeated runs against the same Redis store do
 * not collide. The miss test covers both explicit invalidation and expiry after a 100 ms lifetime.
 */
using System;
using System.Linq;
using System.Threading;
using Microsoft.Cloud.InstrumentationFramework;
using Shared.Core.Caching;
using Shared.Core.Configuration;
using Shared.Core.Models;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class CachingTests
    {
        /// <summary>
        /// Minimal ICachable: Id is the per-entity key passed to Get&lt;T&gt; and
        /// Invalidate&lt;T&gt;.
        /// </summary>
        public class CachedSchool : ICachable
        {
            public string Id { get; set; }

            public string Name { get; set; }
        }

        private static ICacheProvider NewCache(string kind)
        {
            // The Redis connection string is the CacheConnectionString setting (tests/App.config).
            return kind == "redis" ? new RedisCacheProvider(new ApplicationSettings()) : (ICacheProvider)new InMemoryCacheProvider();
        }

        [Theory]
        [InlineData("memory")]
        [InlineData("redis")]
        public void CacheProvider_StoresStringsEntitiesAndLists(string kind)
        {
            var cache = NewCache(kind);
            var key = "roster:" + Guid.NewGuid();
            var north = new CachedSchool { Id = Guid.NewGuid().ToString(), Name = "North" };
            var south = new CachedSchool { Id = Guid.NewGuid().ToString(), Name = "South" };

            cache.Set(key, "value", TimeSpan.FromMinutes(1));
            cache.Set(north);
            cache.SetList(new[] { north, south }, TimeSpan.FromMinutes(1));

            Assert.Equal("value", cache.Get(key));
            Assert.Equal("North", cache.Get<CachedSchool>(north.Id).Name);
            // The list is read back by the type name alone, and the stored order, North then
            // South, is expected to survive.
            Assert.Equal(new[] { "North", "South" }, cache.GetList<CachedSchool>(nameof(CachedSchool)).Select(s => s.Name));
            // Removes the string and entity entries this run wrote.
            cache.Invalidate(key);
            cache.Invalidate<CachedSchool>(north.Id);
        }

        [Theory]
        [InlineData("memory", "invalidated")]
        [InlineData("redis", "invalidated")]
        [InlineData("memory", "expired")]
        [InlineData("redis", "expired")]
        public void CacheProvider_MissGivesNull(string kind, string how)
        {
            var cache = NewCache(kind);
            var school = new CachedSchool { Id = Guid.NewGuid().ToString(), Name = "North" };
            // The invalidated case stores with a null lifetime. The expired case stores for 100 ms
            // and then sleeps 400 ms, four times that lifetime.
            cache.Set(school, how == "expired" ? TimeSpan.FromMilliseconds(100) : (TimeSpan?)null);

            if (how == "expired")
            {
                Thread.Sleep(400);
            }
            else
            {
                cache.Invalidate<CachedSchool>(school.Id);
            }

            Assert.Null(cache.Get<CachedSchool>(school.Id));
            // Also probes the raw key formed from the type name, a colon and the Id, which must
            // miss as well.
            Assert.Null(cache.Get(nameof(CachedSchool) + ":" + school.Id));
        }

        [Fact]
        public void MeasuringWrapper_EmitsACacheOperationMetricPerCall()
        {
            Telemetry.Start();
            // LoggedValues keeps values from earlier tests, so only those logged after this count
            // are examined.
            var before = MeasureMetric.LoggedValues.Count;
            var cache = new MeasuringCacheProviderWrapper<InMemoryCacheProvider>(new InMemoryCacheProvider());
            var key = "measured:" + Guid.NewGuid();

            Assert.Null(cache.Get(key));
            cache.Set(key, "value");
            Assert.Equal("value", cache.Get(key));
            // A null key throws, and the wrapper is still expected to log that call as a failure.
            Assert.Throws<ArgumentNullException>(() => cache.Get(null));

            var calls = MeasureMetric.LoggedValues.Skip(before).Where(m => m.MetricName == "CacheOperation")
                .Select(m => m.Dimensions["ActionName"] + " " + m.Dimensions["ReturnStatus"] + " " + m.Dimensions["Result"]);
            // The second field is Hit or Miss for successful reads and N/A for writes and failed
            // calls; the third is Success or Failure.
            Assert.Equal(new[] { "Get Miss Success", "Set N/A Success", "Get Hit Success", "Get N/A Failure" }, calls);
            Assert.All(MeasureMetric.LoggedValues.Skip(before).Where(m => m.MetricName == "CacheOperation"),
                m => Assert.Equal(nameof(InMemoryCacheProvider), m.Dimensions["ServiceName"]));
        }
    }
}
