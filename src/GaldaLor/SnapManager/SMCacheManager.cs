/*
 * Abstract base for cache holders that also serve as cache refresh actions and as runnable
 * workers. Subclasses supply the cache manager, name, initialized flag, Refresh and Run. The base
 * adds the same read-everything helpers as CacheIterator, but against the subclass's own
 * Cachemanager. It lists keys by reflection, then fetches each value, logging and swallowing
 * errors so that callers get a possibly partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GaldaLor.SnapManager;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using System.Collections;

namespace GaldaLor.SnapManager
{
    public abstract class SMCacheManager : ICacheItemRefreshAction, IThreadDelegator
    {
        /// <summary>
        /// Shared lock for the base class and subclasses; GetDataListFromCache holds it while
        /// listing keys and reading values, so code that locks the same object cannot interleave
        /// with that read.
        /// </summary>
        protected object objMutex = new object();
        
        protected abstract bool Initialized { get; set; }
        protected abstract string Name { get; set; }
        protected abstract ICacheManager Cachemanager { get; set; }
        

        /// <summary>
        /// Called through ICacheItemRefreshAction with the removed key, the value it held and the
        /// removal reason.
        /// </summary>
        public abstract void Refresh(string key, object expiredValue, CacheItemRemovedReason removalReason);

        public abstract void Run();

        /*
         * get all the Cache entries as a list
         */
        public List<T> GetDataListFromCache<T>()
        {
            LogUtility.WriteLog("GetDataListFromCache called");
            // Only this method takes the lock; calling getCacheDictionaryKeys directly reads the
            // cache without it.
            lock (objMutex)
            {
                List<T> dataList = new List<T>();
                try
                {
                    List<string> keys = getCacheDictionaryKeys();
                    foreach (string key in keys)
                    {
                        T data = (T)Cachemanager.GetData(key);
                        dataList.Add(data);
                    }
                }
                catch (Exception ex)
                {
                    LogUtility.WriteLog("GetDataListFromCache returned an exception reason = " + ex.Message);
                }
                finally
                {
                    LogUtility.WriteLog("GetDataListFromCache returned with list size = " + dataList.Count);
                }
                return dataList;
            }
        }

        /*
         * get all the Cache entries Keys
         */
        public List<string> getCacheDictionaryKeys()
        {
            List<string> Keysvalues = new List<string>();
            LogUtility.WriteLog("getCacheDictionaryKeys called");
            try
            {
                // Depends on the subclass's manager having a non-public instance field named
                // realCache of type Cache; if the field is absent, the resulting exception is
                // logged and an empty list is returned.
                Cache realCache = (Cache)Cachemanager.GetType().GetField("realCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Cachemanager);
                foreach (DictionaryEntry entry in realCache.CurrentCacheState)
                {
                    object key = entry.Key;
                    CacheItem cacheItem = (CacheItem)entry.Value;
                    Keysvalues.Add((string)key);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("getCacheDictionaryKeys failed reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog("getCacheDictionaryKeys returned with key count = " + Keysvalues.Count);
            }
            return Keysvalues;
        }
    }
}
