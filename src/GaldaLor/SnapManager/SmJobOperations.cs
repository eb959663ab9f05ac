/*
 * Request and response contracts for job tracking: pushing a job's status update, reading one
 * job's status by id, listing jobs filtered by operation type and data, and reading the status of
 * all jobs. Job information travels as SmJobInfo. The KnownType attributes let the data contract
 * serializer accept the listed derived types, such as BackupJobInfo and RestoreJobInfo, in members
 * declared with a base type.
 */
namespace GaldaLor.SnapManager
{
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Runtime.Serialization;

    [DataContract]
    public class SmUpdateJobStatusRequest : SmRequest
    {
        /// <summary>
        /// Starts with a new SmJobInfo, so JobInfo is not null unless a caller assigns null.
        /// </summary>
        protected SmJobInfo m_JobInfo = new SmJobInfo();
        public SmJobInfo JobInfo
        {
            get { return m_JobInfo; }
            set { m_JobInfo = value; }
        }
    };

    [DataContract]
    public class SmUpdateJobStatusResponse : SmResponse
    {
        protected SmJobInfo m_JobInfo = new SmJobInfo();
        [DataMember]
        public SmJobInfo JobInfo
        {
            get { return m_JobInfo; }
            set { m_JobInfo = value; }
        }
    };

    [DataContract]
    public class SmGetJobStatusRequest : SmRequest
    {
        /// <summary>
        /// Signle Job contains one or more operation info, so id identifies 
        /// the activity / job ID.
        /// </summary>
        protected string m_Id = string.Empty;

        /// <summary>
        /// Id names the job to look up and defaults to an empty string, not null.
        /// </summary>
        public string Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
    };

    [DataContract]
    public class SmGetJobStatusResponse : SmResponse
    {
        protected SmJobInfo m_JobInfo = new SmJobInfo();

        public SmJobInfo JobInfo
        {
            get { return m_JobInfo; }
            set { m_JobInfo = value; }
        }
    };

    [DataContract]
    [KnownType(typeof(SmOperationData))]
    [Serializable()]
    public class SmGetJobInfoRequest : SmRequest
    {
        /// <summary>
        /// Left null until a caller sets Type, while Filter starts as an empty SmOperationData.
        /// </summary>
        protected SmOperationType m_opType;
        protected SmOperationData m_filter = new SmOperationData();

        [DataMember]
        public SmOperationData Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }
        [DataMember]
        public SmOperationType Type
        {
            get { return m_opType; }
            set { m_opType = value; }
        }
    };

    [DataContract]
    [KnownType(typeof(SmJobInfo))]
    [Serializable()]
    public class SmGetJobInfoResponse : SmResponse
    {
        /// <summary>
        /// Starts empty, so a response with no matching jobs serializes an empty list rather than
        /// null.
        /// </summary>
        protected List<SmJobInfo> m_lstJobs = new List<SmJobInfo>();
        [DataMember]
        public List<SmJobInfo> Jobs
        {
            get { return m_lstJobs; }
            set { m_lstJobs = value; }
        }
    };

    [DataContract]
    [KnownType(typeof(SmMetadata[]))]
    public class SmGetAllJobStatusRequest : SmRequest
    {
        protected SmOperationData m_Data = new SmOperationData();
        [DataMember]
        public SmOperationData Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    };

    [DataContract]
    [KnownType(typeof(SmJobInfo))]
    [KnownType(typeof(BackupJobInfo))]
    [KnownType(typeof(RestoreJobInfo))]
    public class SmGetAllJobStatusResponse : SmResponse
    {
        /// <summary>
        /// The DataMember sits on the protected field, which the data contract serializer still
        /// writes. Jobs reads and writes that same list, and the known types let its entries be
        /// BackupJobInfo or RestoreJobInfo.
        /// </summary>
        [DataMember]
        protected List<SmJobInfo> m_lstJobs = new List<SmJobInfo>();
        public List<SmJobInfo> Jobs
        {
            get { return m_lstJobs; }
            set { m_lstJobs = value; }
        }
    };
}
