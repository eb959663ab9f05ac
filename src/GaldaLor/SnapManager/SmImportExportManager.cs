/*
 * Moves host registration data and protection group definitions, stored next to the executing
 * assembly, into and out of a single serialized SmHostDataset file. Export reads the host
 * registration file and every file in the protection group directory, then writes the combined
 * object to the given path or to a name stamped with the current time. Import reads such a file,
 * merges its hosts with any existing registration, rewrites the registration file, and writes each
 * group to "<name>.pg" in the group directory. The parameterless import picks the newest
 * SMHVConfig_*.xml file by write time. Callers share one instance through GetImportExportMgr.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SnapMgrHelper;
using System.Reflection;
using System.IO;

namespace GaldaLor.SnapManager
{
    public class SmImportExportManager
    {
        protected static SmImportExportManager imExMgr = null;
        /// <summary>
        /// Returns false if the registration file is missing, which is reported through
        /// ProcessSmError, or if the group directory is missing, which is not reported. In both
        /// cases no export file is written.
        /// </summary>
        public bool ExportHostDataset(string exPath)
        {

            Assembly localasm = System.Reflection.Assembly.GetExecutingAssembly();
            string path = localasm.Location;
            path = Path.GetDirectoryName(path);
            string hostInfoFile = HostRegistrationData._host_reg_info;
            string hostInfofilePath = Path.Combine(path, hostInfoFile);
            if (!File.Exists(hostInfofilePath))
            {
                SmExceptionHandler.ProcessSmError("Error: The host registration information file does not exist.");
                return false;
            }

            SmHostDataset ds_host_ds = new SmHostDataset();
            ds_host_ds.DsHostInfo = SmSerializer.DeSerialize<SmHostInfo>(hostInfofilePath);

            // serialize DS objects from PG directory
            string ds_dir_path = Path.Combine(path, SmProtectionGroupManager._protection_group_dir);
            if (!Directory.Exists(ds_dir_path))
            {
                return false;
            }
            string[] files = Directory.GetFiles(ds_dir_path);
            if (files != null && files.Length > 0)
            {
                // Every file in the directory is read, whatever its extension. Files that
                // deserialize to null are skipped, and DsGroups stays null when none succeed.
                for (int i = 0; i < files.Length; i++)
                {
                    string fileName = files[i];
                    SmMgmtGroup dsObj=SmSerializer.DeSerialize<SmMgmtGroup>(fileName);
                    if (dsObj != null)
                    {
                        if (ds_host_ds.DsGroups == null)
                        {
                            ds_host_ds.DsGroups = new List<SmMgmtGroup>();
                        }

                        ds_host_ds.DsGroups.Add(dsObj);
                    }

                }
            }
            //serialize the whole host dataset to export file
            SmSerializer.Serialize<SmHostDataset>(ds_host_ds, exPath);
            return true;
        }

        public bool ExportHostDataset()
        {
            Assembly localasm = System.Reflection.Assembly.GetExecutingAssembly();
            string path = localasm.Location;
            path = Path.GetDirectoryName(path);
            // SMHVConfig reads the clock on each access, so every export without a path gets a new
            // file name.
            string filename=SMHVConfig;

            string exportPath = Path.Combine(path, filename);
            return ExportHostDataset(exportPath);
        }

        public static SmImportExportManager GetImportExportMgr()
        {
           if (imExMgr == null)
            {
                imExMgr = new SmImportExportManager();
            }
            return imExMgr;
        }

        /// <summary>
        /// Returns true whenever no exception escapes, including when the file deserializes to null
        /// and nothing is written. The host registration file is written before any group file, and
        /// the group directory is created if needed.
        /// </summary>
        public bool ImportHostDataset(string imPath)
        {
            //deserialize dataset from the imPath

            SmHostDataset hDataset = SmSerializer.DeSerialize<SmHostDataset>(imPath);
            if (hDataset != null)
            {
                Assembly localasm = System.Reflection.Assembly.GetExecutingAssembly();
                string path = localasm.Location;
                path = Path.GetDirectoryName(path);
                string hostInfoFile = HostRegistrationData._host_reg_info;
                string hostInfofilePath = Path.Combine(path, hostInfoFile);

                SmHostInfo hInfo = null;
                if (File.Exists(hostInfofilePath))
                {
                    //if there were hosts already registered then merge the host Registered information
                    SmHostInfo hInfo1 = SmSerializer.DeSerialize<SmHostInfo>(hostInfofilePath);
                    LogManager.Log(eLogLevel.Verbose, "Merging imported hosts with existing host information...");
                    // Merging combines the registration already on disk with the imported hosts;
                    // the merged result replaces the file's content.
                    hInfo = SmHostRegistrationManager.MergeHostInfo(hInfo1,hDataset.DsHostInfo);
                }
                else
                {
                    //there were no hosts earlier hence the import is directly done
                    LogManager.Log(eLogLevel.Verbose, "Host information file does not exist. Import does not need merge.");
                    hInfo = hDataset.DsHostInfo;
                }
                // serialize merged host registration to file
                SmSerializer.Serialize<SmHostInfo>(hInfo, hostInfofilePath);

                //iterate through each dataest and serialize objects to PG

                string ds_dir_path = Path.Combine(path, SmProtectionGroupManager._protection_group_dir);
                if (!Directory.Exists(ds_dir_path))
                {
                    Directory.CreateDirectory(ds_dir_path);
                }
                
                if (hDataset.DsGroups != null)
                {
                    foreach (SmMgmtGroup group in hDataset.DsGroups)
                    {
                        string ds_file_name = group.Name + ".pg";
                        string ds_file_path=Path.Combine(ds_dir_path, ds_file_name);
                        // Groups whose name would resolve outside the group directory, or into a
                        // subfolder of it, are logged and left out. The remaining groups are still
                        // written.
                        if (!IsPathInsideDirectory(ds_dir_path, ds_file_path))
                        {
                            LogManager.Log(string.Format("Protection group {0} was skipped because its name does not map to a file in the protection group directory.", group.Name));
                            continue;
                        }
                        SmSerializer.Serialize<SmMgmtGroup>(group, ds_file_path);

                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Accepts filePath only if its full path starts with baseDir, ignoring case, and its
        /// parent directory equals baseDir. Example with base C:\app\PG: name "web" gives
        /// C:\app\PG\web.pg and passes, "..\web" gives C:\app\web.pg and fails the prefix test, and
        /// "sub\web" passes the prefix test but fails because its parent is C:\app\PG\sub.
        /// </summary>
        private static bool IsPathInsideDirectory(string baseDir, string filePath)
        {
            // Trimming and then adding one separator makes "C:\app\PG" and "C:\app\PG\" normalize
            // alike. It also keeps a sibling such as C:\app\PG2 from matching by prefix.
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(filePath);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                && Path.GetDirectoryName(full).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar == root;
        }

        /// <summary>
        /// Imports the most recently written export file next to the assembly, such as
        /// SMHVConfig_3_7_2014_9.5.12.xml.
        /// </summary>
        public bool ImportHostDataset()
        {
            Assembly localasm = System.Reflection.Assembly.GetExecutingAssembly();
            string path = localasm.Location;
            path = Path.GetDirectoryName(path);
            string filename=SMHVConfig;

            // When no SMHVConfig_*.xml exists, the fallback is the name for the current second,
            // which exists only if such a file was written in that same second.
            string importPath = FindLatestExport(path) ?? Path.Combine(path, filename);
            if (!File.Exists(importPath))
            {
                SmExceptionHandler.ProcessSmError("Error: The host dataset configuration file does not exist.");
                return false;
            }
            return ImportHostDataset(importPath);
        }

        /// <summary>
        /// Returns the matching file with the latest UTC write time, or null when none match.
        /// Because the comparison is strict, ties keep the file that was enumerated first.
        /// </summary>
        private static string FindLatestExport(string dir)
        {
            string latest = null;
            foreach (string f in Directory.GetFiles(dir, "SMHVConfig_*.xml"))
            {
                if (latest == null || File.GetLastWriteTimeUtc(f) > File.GetLastWriteTimeUtc(latest))
                {
                    latest = f;
                }
            }
            return latest;
        }

        /// <summary>
        /// Builds "SMHVConfig_" followed by month_day_year_hour.minute.second and ".xml", with no
        /// zero-padding. For example, minute 5 appears as "5", so these names do not sort by time
        /// as strings, and FindLatestExport compares write times.
        /// </summary>
        public static string SMHVConfig
        {
            get
            {
                DateTime p = DateTime.Now;
                StringBuilder sb = new StringBuilder("SMHVConfig_");
                sb.Append(p.Month);
                sb.Append("_");
                sb.Append(p.Day);
                sb.Append("_");
                sb.Append(p.Year);
                sb.Append("_");
                sb.Append(p.Hour);
                sb.Append(".");
                sb.Append(p.Minute); 
                sb.Append(".");
                sb.Append(p.Second);
                sb.Append(".xml");
                return sb.ToString();
            }
        }
    }
}
