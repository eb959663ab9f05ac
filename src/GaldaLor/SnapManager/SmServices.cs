/*
 * Message classes for the service provider. They cover creating, modifying and deleting scheduled
 * jobs, modifying dataset jobs, importing from an SCVMM server, and listing, fetching, registering
 * and unregistering service providers. On the job messages, DataMember sits on the protected or
 * private fields and on the Triggers auto-property, so those are what get serialized; the public
 * properties only wrap the fields. The import and services-management classes carry no contract
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace GaldaLor.SnapManager
{
    #region Service Provider data contract, request and response classes

    #region Create job
    [DataContract]
    public class SmCreateJobRequest : SmRequest
    {
        /// <summary>
        /// No field here has an initializer, so group, policy, credentials and triggers stay null
        /// until set, and receivers must cope with null.
        /// </summary>
        [DataMember]
        protected SmMgmtGroup m_group;
        [DataMember]
        protected SmPolicy m_Policy;
        [DataMember]
        protected Dictionary<string, SchedulerCredententials> m_schedulerCredentials;
        [DataMember]
        protected bool m_bReplaceJobIfExist;

        /// <summary>
        /// Serialized through the auto-property itself, unlike the other members here, which are
        /// serialized through their backing fields.
        /// </summary>
        [DataMember]
        public Dictionary<string, TaskScheduler.Trigger> Triggers { get; set; }

        public SmMgmtGroup Group { get { return m_group; } set { m_group = value; } }
        public SmPolicy Policy { get { return m_Policy; } set { m_Policy = value; } }
        public bool ReplaceJobIfExist { get { return m_bReplaceJobIfExist; } set { m_bReplaceJobIfExist = value; } }
        public Dictionary<string, SchedulerCredententials> SchedulerCredentials { get { return m_schedulerCredentials; } set { m_schedulerCredentials = value; } }

    }

    /// <summary>
    /// Adds no members to SmResponse.
    /// </summary>
    [DataContract]
    public class SmCreateJobResponse : SmResponse 
    {
    }
    #endregion

    #region Modify dataset job
    [DataContract]
    public class SmModifyDatasetJobResponse : SmResponse
    {
    }
    [DataContract]
    public class SmModifyDatasetJobRequest : SmRequest
    {
        /// <summary>
        /// Both the current and the previous group are sent in one request.
        /// </summary>
        [DataMember]
        protected SmMgmtGroup m_currentGroup;
        [DataMember]
        protected SmMgmtGroup m_previousGroup;
        [DataMember]
        protected Dictionary<string, SchedulerCredententials> m_schedulerCredentials;
        /// <summary>
        /// Private, yet still serialized because DataMember applies to private fields; defaults to
        /// false.
        /// </summary>
        [DataMember]
        private bool m_bForceUpdatePolicy;

        public SmMgmtGroup CurrentGroup { get { return m_currentGroup; } set { m_currentGroup = value; } }
        public bool ForceUpdatePolicy { get { return m_bForceUpdatePolicy; } set { m_bForceUpdatePolicy = value; } }
        public SmMgmtGroup PreviousGroup { get { return m_previousGroup; } set { m_previousGroup = value; } }
        public Dictionary<string, SchedulerCredententials> SchedulerCredentials { get { return m_schedulerCredentials; } set { m_schedulerCredentials = value; } }
    }
    #endregion

    #region Delete schedule job
    [DataContract]
    public class SmDeleteScheduleJobResponse : SmResponse
    {
    }
    [DataContract]
    public class SmDeleteScheduleJobRequest : SmRequest
    {
        /// <summary>
        /// The schedule to remove is sent together with the SmObject host it belongs to.
        /// </summary>
        [DataMember]
        protected SmSchedule m_schedule;
        [DataMember]
        protected SmObject m_host;

        public SmSchedule Schedule { get { return m_schedule; } set { m_schedule = value; } }
        public SmObject Host { get { return m_host; } set { m_host = value; } }
    }
    #endregion

    #region Modify schedule job
    [DataContract]
    public class SmModifyScheduleJobResponse : SmResponse
    {
    }
    [DataContract]
    public class SmModifyScheduleJobRequest : SmRequest
    {
        [DataMember]
        protected SmMgmtGroup m_Group;
        [DataMember]
        protected SmPolicy m_Policy;
        [DataMember]
        protected Dictionary<string, SchedulerCredententials> m_schedulerCredentials;

        /// <summary>
        /// As in the create request, the triggers are serialized through the auto-property.
        /// </summary>
        [DataMember]
        public Dictionary<string, TaskScheduler.Trigger> Triggers { get; set; }

        public SmMgmtGroup Group { get { return m_Group; } set { m_Group = value; } }
        public Dictionary<string, SchedulerCredententials> SchedulerCredentials { get { return m_schedulerCredentials; } set { m_schedulerCredentials = value; } }
        public SmPolicy Policy { get { return m_Policy; } set { m_Policy = value; } }
    }
    #endregion

       /// <summary>
       /// The only constructor takes the user name first and then the password, so there is no
       /// parameterless constructor.
       /// </summary>
       public class SchedulerCredententials
    {
       protected string m_strPassword = string.Empty;
       protected string m_strUserName = string.Empty;
        public SchedulerCredententials(string username, string password)
        {
            m_strUserName = username;
            m_strPassword = password;
        }
        public string UserName { get { return m_strUserName; } set { m_strUserName = value; } }
        public string Password { get { return m_strPassword; } set { m_strPassword = value; } }
    }

    #region ImportFromScvmm
    public class SmImportFromScvmmRequest : SmRequest
    {
        /// <summary>
        /// Empty by default, so an unset server name is sent as an empty string rather than null.
        /// </summary>
        protected string m_strVmmServer = string.Empty;

        public string VmmServer { get { return m_strVmmServer; } set { m_strVmmServer = value; } }
    }

    public class SmImportFromScvmmResponse : SmResponse
    {
    }
    #endregion
    #endregion

    #region Services Management

    // SmGetServices Contract
#region SmGetServices
    // Request class
    public class SmGetServicesRequest : SmRequest
    {
    }

    // Response class
    public class SmGetServicesResponse : SmResponse
    {
        /// <summary>
        /// Holds interface references, so the concrete provider types are whatever the caller adds;
        /// empty by default.
        /// </summary>
        protected List<ISmServiceProvider> _services = new List<ISmServiceProvider>();
        public List<ISmServiceProvider> Services { get { return _services; } set { _services = value; } }
    }
    #endregion

    // SmGetService Contract
#region SmGetService
    // Request class
    public class SmGetServiceRequest : SmRequest
    {
        /// <summary>
        /// Empty by default, never null unless a caller assigns null.
        /// </summary>
        protected string m_strServiceName = string.Empty;

        public string ServiceName { get { return m_strServiceName; } set { m_strServiceName = value; } }
    }

    // Response class
    public class SmGetServiceResponse : SmResponse
    {
        /// <summary>
        /// Null until a caller assigns a provider.
        /// </summary>
        protected ISmServiceProvider m_serviceInfo;

        public ISmServiceProvider ServiceProviderInfo { get { return m_serviceInfo; } set { m_serviceInfo = value; } }
    }
    #endregion

    // SmRegisterService Contract
#region SmRegisterService
    // Request class
    public class SmRegisterServiceRequest : SmRequest
    {
        /// <summary>
        /// Null until set.
        /// </summary>
        protected SmServiceInfo m_serviceInfo;
        public SmServiceInfo ServiceInfo { get { return m_serviceInfo; } set { m_serviceInfo = value; } }
    }

    public class SmRegisterServiceResponse : SmResponse
    {
    }
#endregion

    // SmUnRegisterService Contract
#region SmUnRegisterService
    // Request class
    public class SmUnRegisterServiceRequest : SmRequest
    {
        /// <summary>
        /// Null until set.
        /// </summary>
        protected SmServiceInfo m_serviceInfo;
        public SmServiceInfo ServiceInfo { get { return m_serviceInfo; } set { m_serviceInfo = value; } }
    }

    public class SmUnRegisterServiceResponse : SmResponse
    {
    }
#endregion

    // SmServiceInfo class
#region SmServiceInfo class
    // Information related to the SmService
    public class SmServiceInfo
    {
        // Data members
        protected string m_strName;
        /// <summary>
        /// Each string field is set to empty by the constructor below.
        /// </summary>
        protected string m_strDescription;
        protected string m_strAssembly;
        protected string m_strType;
        protected Guid m_guid;
        protected object m_serviceDetails;

        // Constructor
        public SmServiceInfo ()
        {
          m_strName = string.Empty;
          m_strDescription = string.Empty;
          m_strAssembly = string.Empty;
          m_strType = string.Empty;
          // m_guid is not assigned here, so Id is Guid.Empty until set.
          m_serviceDetails = null;
        }

        // Properties
        public string ServiceName { get { return m_strName; } set { m_strName = value; } }
        public string ServiceDescription { get { return m_strDescription; } set { m_strDescription = value; } }
        public string Assembly { get { return m_strAssembly; } set { m_strAssembly = value; } }
        public string Type { get { return m_strType; } set { m_strType = value; } }
        public Guid Id { get { return m_guid; } set { m_guid = value; } }
        /// <summary>
        /// Typed as object, so it can hold a payload of any type; its meaning is up to the caller.
        /// </summary>
        public object Details { get { return m_serviceDetails; } set { m_serviceDetails = value; } }
    }
#endregion

#endregion
}
