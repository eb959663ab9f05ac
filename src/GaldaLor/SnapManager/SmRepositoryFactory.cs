/*
 * Hands out backup repositories by name, recognising only the snapinfo repository. One shared
 * instance of it is kept in a static cache keyed by the lowercased name. Lookups ignore case, and
 * a null context or any other name yields null.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public static class SmRepositoryTypes
    {
        /// <summary>
        /// Stored lowercased so it can be compared directly with the lowercased name in
        /// GetBackupRepository.
        /// </summary>
        public static string _snapinfo_repository = "snapinfo_repository".ToLower();

    }

    public class SmRepositoryContext
    {
        public string RepositoryName {
            get { return strRepository; }
            set { strRepository = value; }
        }
        protected string strRepository = string.Empty;
    }

    public static class SmRepositoryFactory
    {
        public static Dictionary<string, ISmBackupRepository> m_repositoryCache = new Dictionary<string, ISmBackupRepository>();
        
        public static ISmBackupRepository GetBackupRepository(SmRepositoryContext context)
        {
            if (context == null)
            {
                return null;
            }

            // Lowercasing lets "SnapInfo_Repository" and "snapinfo_repository" resolve to the same
            // cached repository.
            string repositoryKey = context.RepositoryName.ToLower();
            if (repositoryKey == SmRepositoryTypes._snapinfo_repository)
            {
                // A missing or null cache entry is replaced by a new SmSnapInfoBackupRepository,
                // which later calls then reuse.
                if (m_repositoryCache.ContainsKey(repositoryKey) && m_repositoryCache[repositoryKey] != null)
                {
                    return m_repositoryCache[repositoryKey];
                }
                else
                {
                    ISmBackupRepository backupRepo = new SmSnapInfoBackupRepository();
                    m_repositoryCache[SmRepositoryTypes._snapinfo_repository] = backupRepo;
                    return backupRepo;
                }
            }

            return null;
        }

    }
}
