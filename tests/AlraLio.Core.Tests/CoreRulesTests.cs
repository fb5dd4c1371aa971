/*
 * Covers rules of the core library: cache entries expire by a TTL the caller supplies, a scoped
 * cache is released with its scope, WithIdIn filters a query by ids, and HierarchyId.IsLeaf checks
 * paths against a root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core.Caching;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Core.Tests
{
    public class CoreRulesTests
    {
        /// <summary>
        /// Exposes Entity's id constructor so the test can build entities with fixed ids.
        /// </summary>
        private class Item : Entity { public Item(long id) : base(id) { } }

        [Theory]
        [InlineData(false, 3600, "created")]
        [InlineData(true, 3600, "stored")]
        [InlineData(true, 0, "created")] // age == TTL counts as expired
        public void GetOrCreate_RecreatesMissingOrExpiredEntries_ByTheCallersTtl(bool stored, int ttlSeconds, string expected)
        {
            var cache = new InMemoryCache<string>();
            if (stored)
                cache.Set("k", "stored");

            // The returned value shows whether the factory ran. For example, with a stored entry
            // and a TTL of 0, the entry's age of at least zero reaches the TTL, so the result is
            // created.
            Assert.Equal(expected, cache.GetOrCreate("k", () => "created", o => o.TimeToLive = TimeSpan.FromSeconds(ttlSeconds)));
        }

        [Fact]
        public void A_scoped_cache_is_released_with_its_scope()
        {
            var cache = CacheOfADisposedScope(new ServiceCollection().AddAlraLioCore().BuildServiceProvider());

            // Collecting, running finalizers and collecting again also frees objects that were
            // reachable only through finalizable objects.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Assert.False(cache.IsAlive);
        }

        /// <summary>
        /// NoInlining keeps the scope and the cache in their own stack frame, so no local in the
        /// test method still holds the cache when GC runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference CacheOfADisposedScope(IServiceProvider services)
        {
            using var scope = services.CreateScope();
            return new WeakReference(scope.ServiceProvider.GetRequiredService<IScopedCache<string>>());
        }

        [Theory]
        [InlineData(null, "1,2,3")]
        [InlineData(new long[0], "1,2,3")]
        [InlineData(new long[] { 3, 1 }, "1,3")]
        public void WithIdIn_FiltersByIds_OrLeavesTheQueryUnfilteredWhenNoneGiven(long[] ids, string expected)
        {
            // Null and empty ids both leave all three items. The ids 3 and 1 give 1,3, which
            // follows the query's order and not the order of the ids.
            var query = new List<Item> { new Item(1), new Item(2), new Item(3) }.AsQueryable();

            Assert.Equal(expected, string.Join(",", query.WithIdIn(ids).Select(x => x.Id)));
        }

        [Theory]
        [InlineData("/1", true)]
        [InlineData("/1/12", true)]
        [InlineData("/12", false)]
        public void IsLeaf_IsTrueForTheNodeAndItsDescendants_NotForASiblingWhoseIdStartsTheSame(string path, bool expected)
        {
            // The path /12 begins with the same characters as /1, but it is not under root 1, so
            // the check must compare path segments and not text prefixes.
            Assert.Equal(expected, HierarchyId.Parse(path).IsLeaf(HierarchyId.Root(1)));
        }
    }
}
