// Stands in for Enterprise Library caching: CacheFactory and an in-memory cache per cache manager name.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Caching
{
    public enum CacheItemRemovedReason
    {
        Removed
    }

    public interface ICacheItemRefreshAction
    {
        void Refresh(string removedKey, object expiredValue, CacheItemRemovedReason removalReason);
    }

    public interface ICacheManager
    {
        void Add(string key, object value);
        object GetData(string key);
        void Remove(string key);
    }

    public class CacheItem
    {
        internal readonly object Value;

        internal CacheItem(object value)
        {
            Value = value;
        }
    }

    public class Cache
    {
        private readonly Hashtable items = new Hashtable();

        /// <summary>
        /// A copy of the items (key to CacheItem), so it can be enumerated while others change the cache.
        /// </summary>
        public Hashtable CurrentCacheState
        {
            get
            {
                lock (items)
                {
                    return (Hashtable)items.Clone();
                }
            }
        }

        /// <summary>
        /// Items here never expire, are never scavenged and never trigger an
        /// ICacheItemRefreshAction, unlike Enterprise Library caching.
        /// </summary>
        internal void Add(string key, object value)
        {
            lock (items)
            {
                items[key] = new CacheItem(value);
            }
        }

        internal object GetData(string key)
        {
            lock (items)
            {
                CacheItem item = (CacheItem)items[key];
                return item == null ? null : item.Value;
            }
        }

        internal void Remove(string key)
        {
            lock (items)
            {
                items.Remove(key);
            }
        }
    }

    internal class CacheManager : ICacheManager
    {
        // Read by reflection in the product's CacheIterator and SMCacheManager to list the keys.
        private readonly Cache realCache = new Cache();

        public void Add(string key, object value)
        {
            realCache.Add(key, value);
        }

        public object GetData(string key)
        {
            return realCache.GetData(key);
        }

        public void Remove(string key)
        {
            realCache.Remove(key);
        }
    }

    public static class CacheFactory
    {
        private static readonly Dictionary<string, ICacheManager> managers = new Dictionary<string, ICacheManager>();

        /// <summary>
        /// Any name gets a new in-memory manager here, while Enterprise Library builds managers
        /// from configuration and fails for a name that is not configured.
        /// </summary>
        public static ICacheManager GetCacheManager(string cacheManagerName)
        {
            lock (managers)
            {
                ICacheManager manager;
                if (!managers.TryGetValue(cacheManagerName, out manager))
                {
                    manager = new CacheManager();
                    managers.Add(cacheManagerName, manager);
                }
                return manager;
            }
        }
    }
}
