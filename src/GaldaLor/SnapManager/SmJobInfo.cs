/*
 * Serializable job records. SmJobInfo holds ids, operation type, status, command, job type,
 * schedule and a key/value data bag. BackupJobInfo and RestoreJobInfo add a request, a response
 * and report info. The properties only wrap the DataMember fields, with no checks.
 */
using System;
using System.Runtime.Serialization;
namespace GaldaLor.SnapManager
{
	using TaskScheduler;
	[DataContract, Serializable]
	[KnownType(typeof(SmKeyValueCollection))]
	[KnownType(typeof(SmStatus))]
	[KnownType(typeof(SMScheduleInfo))]
	[KnownType(typeof(SmOperationType))]
	public class SmJobInfo
	{
        	/// <summary>
        	/// Ids default to empty rather than null when built with new; a deserialized instance
        	/// missing them stays null, because the data contract serializer does not run field
        	/// initializers.
        	/// </summary>
        	[DataMember]
        	protected string m_ParentId = string.Empty;

        	[DataMember]
        	protected string m_Id = string.Empty;

        	[DataMember]
        	protected SmOperationType m_opType;

        	/// <summary>
        	/// A new job starts with an empty collection; the setter accepts null, and
        	/// deserialization can also leave it null.
        	/// </summary>
        	[DataMember]
        	protected SmKeyValueCollection m_Data = new SmKeyValueCollection();

        	/// <summary>
        	/// Jobs start idle until a caller sets Status.
        	/// </summary>
        	[DataMember]
        	protected SmStatus m_Status = SmStatus.eIdle;

        	[DataMember]
        	protected string m_strCommand = string.Empty;

        	[DataMember]
        	protected string m_strType = string.Empty;

        	/// <summary>
        	/// No initializer, so ScheduleInfo is null until set; nothing ties it to IsScheduleJob,
        	/// so check both.
        	/// </summary>
        	[DataMember]
       	protected SMScheduleInfo m_schedulejob;

        	/// <summary>
        	/// Private, unlike the protected fields, so derived classes reach the flag only through
        	/// IsScheduleJob; it defaults to false.
        	/// </summary>
        	[DataMember]
        	private bool m_bScheduleJob;

        	public string ParentId
        	{
            		get { return m_ParentId; }
            		set { m_ParentId = value; }
        	}

        	public SmStatus Status
        	{
            		get { return m_Status; }
           		set { m_Status = value; }
        	}

		public bool IsScheduleJob
        	{
            		get { return m_bScheduleJob; }
            		set { m_bScheduleJob = value; }
        	}

		/// <summary>
		/// JobType is a free string kept in m_strType, separate from Type, which holds the
		/// SmOperationType enum.
		/// </summary>
		public string JobType
        	{
            		get { return m_strType; }
            		set { m_strType = value; }
        	}

		public SMScheduleInfo ScheduleInfo
        	{
            		get { return m_schedulejob; }
            		set { m_schedulejob = value; }
        	}
        	public string Id
        	{
            		get { return m_Id; }
            		set { m_Id = value; }
        	}

   		public SmOperationType Type
        	{
            		get { return m_opType; }
            		set { m_opType = value; }
        	}

        	public SmKeyValueCollection Data
        	{
            		get { return m_Data; }
            		set { m_Data = value; }
        	}
        	public string Command
        	{
            		get { return m_strCommand; }
            		set { m_strCommand = value; }
        	}
    	}

    /// <summary>
    /// Backup job record whose public fields carry the request that started it, its response and
    /// its report info, each null until assigned.
    /// </summary>
    [DataContract, Serializable]
    [KnownType(typeof(SmJobInfo))]
    [KnownType(typeof(SmBackupRequest))]
    [KnownType(typeof(SmBackupResponse))]
    [KnownType(typeof(SmReportInfo))]
    public class BackupJobInfo : SmJobInfo
    {
        [DataMember]
        public SmBackupRequest request;
        [DataMember]
        public SmBackupResponse response;
        [DataMember]
        public SmReportInfo reports;
    }


    /// <summary>
    /// Restore job record shaped like BackupJobInfo, but holding the recovery request and response
    /// types.
    /// </summary>
    [DataContract, Serializable]
    [KnownType(typeof(SmReportInfo))]
    [KnownType(typeof(SmBackupResponse))]
    [KnownType(typeof(SmJobInfo))]
    [KnownType(typeof(SmBackupRequest))]
    public class RestoreJobInfo : SmJobInfo
    {
        [DataMember]
        public SmRecoveryRequest request;
        [DataMember]
        public SmRecoveryResponse response;
        [DataMember]
        public SmReportInfo reports;
    }
}
