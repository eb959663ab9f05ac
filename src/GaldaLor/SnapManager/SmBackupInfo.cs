/*
 * Groups the VSS writer component, SnapInfo path, backup record and application object that belong
 * to one backed-up item. Two static helpers turn a list of these groups into a list of only the
 * VSS components or only the application objects. Both helpers return null, not an empty list, for
 * null or empty input. Both keep the input order, one entry per element, and carry through any
 * null members.
 */
using System;
using System.Collections.Generic;

namespace GaldaLor.SnapManager
{
    public class SmBackupInfo
    {
        public VssWriterComponentInfo vssWriterComponentInfo;
        public SmSnapInfoPath snapInfoPath;
        public SmBackup backup;
        public SmObject smObject;

        /// <summary>
        /// Stores the four arguments as they are given, with no null checks.
        /// </summary>
        public SmBackupInfo(VssWriterComponentInfo componentInfo, SmSnapInfoPath sifInfo, SmBackup smBackup, SmObject smAppObject)
        {
            LogManager.Log("SmBackupInfo::constructor-Enter");
            this.vssWriterComponentInfo = componentInfo;
            this.snapInfoPath = sifInfo;
            this.backup = smBackup;
            this.smObject = smAppObject;
            LogManager.Log("SmBackupInfo::constructor-Exit");
        }

        /// <summary>
        /// Leaves all four fields null.
        /// </summary>
        public SmBackupInfo()
        {
           LogManager.Log("SmBackupInfo::default constructor");
        }
  
        public static List<VssWriterComponentInfo> GetVssBackupComponentInfo(List<SmBackupInfo> lstBackupInfo)
        {
            try
            {
              LogManager.Log("SmBackupInfo::GetVssBackupComponentInfo-Enter");

              // A list with no items gives null, so callers have to check for null rather than for
              // an empty result.
              if ((lstBackupInfo == null) || (lstBackupInfo.Count <= 0))
              {
                LogManager.Log("Backup info list is null/empty");
                return null;
              }

              List<VssWriterComponentInfo> lstVssWriterCompInfo = new List<VssWriterComponentInfo>();

              foreach (SmBackupInfo backupInfo in lstBackupInfo)
              {
                // A null element in the list throws here. There is no catch, so the exception
                // reaches the caller after the finally block logs the exit.
                lstVssWriterCompInfo.Add(backupInfo.vssWriterComponentInfo);
              }

              return lstVssWriterCompInfo;
            }
            finally
            {
              LogManager.Log("SmBackupInfo::GetVssBackupComponentInfo-Exit");            
            }
        }
       
       public static List<SmObject> GetAppObjectInfo(List<SmBackupInfo> lstBackupInfo)
       {
            try
            {
              LogManager.Log("SmBackupInfo::GetAppObjectInfo-Enter");

              if((lstBackupInfo == null)  || (lstBackupInfo.Count <= 0))
              {
                LogManager.Log("Backup info list is null/empty");
                return null;
              }

             List<SmObject> lstSmObject = new List<SmObject>();
             foreach (SmBackupInfo backupInfo in lstBackupInfo)
             {
               // Same projection as GetVssBackupComponentInfo, here collecting the smObject field
               // of each element in list order.
               lstSmObject.Add(backupInfo.smObject);
             }
           
             return lstSmObject;
          }
          finally
          {
             LogManager.Log("SmBackupInfo::GetAppObjectInfo-Exit");
          }
       }
    }
}
