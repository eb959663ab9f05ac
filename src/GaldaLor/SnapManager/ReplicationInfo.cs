using System;

namespace GaldaLor.SnapManager
{
    ///<summary>
    ///This class represents the Replication options from command line.
    ///</summary>
    public class ReplicationInfo
    {
        /// <summary>
        /// If this is flag is marked as true Snapmirror update will be initiated.
        /// </summary>
        public bool bSnapMirror;
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReplicationInfo()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bMirror">Should SnapMirror update be performed</param>
        public ReplicationInfo(bool bMirror)
        {
            bSnapMirror = bMirror;
        }
        /// <summary>
        /// Utility function which reads options and initialize structure ReplicationInfo.
        /// </summary>
        /// <param name="data">Operation options provided via CLI or GUI. </param>
        /// <returns>ReplicationInfo object</returns>
        public static ReplicationInfo GetReplicationInfo(SmOperationData data)
        {
            ReplicationInfo replicationInfo = new ReplicationInfo();
            SmKeyValue snapmirror = data[SmBackupOptionsTags._replication];
            if (snapmirror == null)
            {
                replicationInfo.bSnapMirror = false;
                return replicationInfo;
            }
            if (snapmirror.Value.ToLower() == "true".ToLower())
            {
                replicationInfo.bSnapMirror = true;
            }
            else
            {
                replicationInfo.bSnapMirror = false;
            }
            return replicationInfo;
        }
    }
}
