/*
 * Reads every entry out of an Enterprise Library cache manager. getCacheDictionaryKeys uses
 * reflection to reach the manager's non-public realCache field and collects the keys of its
 * current state. GetDataListFromCache then fetches each key through GetData and casts the value to
 * T. Both methods catch and log any exception and return whatever they had gathered, so a failure
 * yields a partial or empty list rather than a throw.
 */
using System;
using System.Collections.Generic;
using GaldaLor.SnapManager;
using Microsoft.Practices.EnterpriseLibrary.Caching;

namespace GaldaLor.SnapManager
{
    public static class SMCacheConstants
    {
        public static string HyperVCacheManager = "HyperV Cache Manager";
        public static string HostCacheManager = "Host Cache Manager";
    }

    public static class CacheIterator
    {

        public static List<T> GetDataListFromCache<T>(ICacheManager cacheManager)
        {
            LogUtility.WriteLog("GetDataListFromCache called");
            List<T> dataList = new List<T>();
            try
            {
                List<string> keys = getCacheDictionaryKeys(cacheManager);
                foreach (string key in keys)
                {
                    // If a value cannot be cast to T, the exception ends the loop, and the items
                    // added before it are still returned.
                    T data = (T)cacheManager.GetData(key);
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

        public static List<string> getCacheDictionaryKeys(ICacheManager cacheManager)
        {
            List<string> Keysvalues = new List<string>();
            LogUtility.WriteLog(eLogLevel.Verbose, "getCacheDictionaryKeys called");
            try
            {
                // This works only if the concrete manager type has an instance field named
                // realCache holding a Cache; otherwise GetField returns null, the exception is
                // logged and the key list stays empty.
                Cache realCache = (Cache)cacheManager.GetType().GetField("realCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(cacheManager);
                foreach (System.Collections.DictionaryEntry entry in realCache.CurrentCacheState)
                {
                    object key = entry.Key;
                    CacheItem cacheItem = (CacheItem)entry.Value;
                    // Keys are assumed to be strings; a key of another type throws and stops the
                    // enumeration at that point.
                    Keysvalues.Add((string)key);
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("getCacheDictionaryKeys failed reason = " + ex.Message);
            }
            finally
            {
                LogUtility.WriteLog(eLogLevel.Verbose, "getCacheDictionaryKeys returned with key count = " + Keysvalues.Count);
            }
            return Keysvalues;
        }

    }
}
