using System.Collections.Generic;
using System;

namespace GaldaLor.SnapManager
{
    /// <summary>
    /// Base class that holds the objects, status and event data of an SM operation and
    /// asks SnapDrive to send autosupport for the storage systems returned by
    /// GetAutoSupportRequests.
    /// </summary>
    public class AutoSupportHandler
    {

        #region Member Variables

        protected string eventmessage = string.Empty;
        protected string category = string.Empty;
        protected uint eventid;
        protected bool bFail = false;
        protected SmStatus smStatus = SmStatus.eUnknown;
        protected SmContext context = new SmContext();
        protected List<SmObject> lstofObjects = new List<SmObject>();

        #endregion

        #region Properties

        public string Eventmessage
        {
            get { return eventmessage; }
            set
            {
                // Assignments that do not change the value return early. Reference equality is
                // used for the list.
                if (eventmessage == value)
                    return;
                eventmessage = value;
            }
        }

        public List<SmObject> SmObjects
        {
            get { return lstofObjects; }
            set
            {
                if (lstofObjects == value)
                    return;
                lstofObjects = value;
            }
        }

        public string Category
        {
            get { return category; }
            set
            {
                if (category == value)
                    return;
                category = value;
            }
        }

        public uint EventID
        {
            get { return eventid; }
            set
            {
                if (eventid == value)
                    return;
                eventid = value;
            }
        }

        public SmStatus SmStatus
        {
            get { return smStatus; }
            set { smStatus = value; }
        }

        public SmContext Context
        {
            get { return context; }
            set { context = value; }
        }

        public bool OperationFail
        {
            get { return bFail; }
            set { bFail = value; }
        }

        #endregion

        #region Methods

        public AutoSupportHandler()
        { }

        /// <summary>
        /// Function that checks if AutoSupport feature is enabled. If not,
        /// returns false.
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidateSettings()
        {
            bool bResult = true;
            string msg = string.Empty;

            try
            {
                // When EMS is disabled, the method logs to the operation report and throws only to
                // reach the shared false result.
                if (!SnapMgrHelper.SMConfigData.EnableEMS)
                {
                    msg = "AutoSupport is disabled, AutoSupport update will not be performed";
                    LogManager.LogReport(msg, context);
                    throw new Exception(msg);
                }
            }
            catch (Exception ex)
            {
                bResult = false;
            }
            return bResult;
        }
        /// <summary>
        /// A method to initialize all parameters which will be used to collect 
        /// AutoSupport Data for all the operations performed. 
        /// </summary>
        /// <param name="SmObjects">List of objects to be protected</param>
        /// <param name="status">The status of the operation performed</param>
        /// <param name="context">Smcontex of the operation</param>
        /// <param name="eventmessage">The AutoSupport event message</param>
        /// <param name="category">Category of the operation</param>
        /// <param name="eventid">Unique Event ID for each AutoSupport event</param>
        /// <param name="bFail">is the operation successfull.</param>
        public virtual void Initialize(List<SmObject> SmObjects,SmStatus status, 
                                        SmContext context,string eventmessage,
                                        string category, uint eventid, bool bFail)
        {
            this.SmObjects = SmObjects;
            this.smStatus = status;
            this.context = context;
            this.eventmessage = eventmessage;
            this.category = category;
            this.eventid = eventid;
            this.OperationFail = bFail;
        }

        /// <summary>
        /// A method to initialize all parameters which will be used to collect 
        /// AutoSupport Data for the current operation performed.
        /// </summary>
        public virtual void Initialize() 
        { }

        /// <summary>
        /// This will trigger SnapDrive to send autosupport for the storage
        /// systems in the prepared request.
        /// </summary>
        public virtual void Execute()
        {
            if (!ValidateSettings())
                return;

            SmAutoSupportRequest autosupportRequest = GetAutoSupportRequests();

            // A missing or empty storage-system list skips the service call entirely. The base
            // GetAutoSupportRequests always returns null, so the base Execute sends nothing.
            if (autosupportRequest == null || autosupportRequest.StorageSystems == null
                || autosupportRequest.StorageSystems.Count == 0)
            {                                        
                return;
            }

            // The constructor host is stored but not used for sending. The target host comes from
            // the request.
            AutoSupportMgmtService autoSupportService = 
                        new AutoSupportMgmtService("localhost");

            autoSupportService.SendAutosupport(autosupportRequest);   
        }

        /// <summary>
        /// This will return the request which is formed by collecting all the 
        /// process-able storage systems involved in the current operation.
        /// </summary>
        /// <returns>returns the prepared request.</returns>
        public virtual SmAutoSupportRequest GetAutoSupportRequests()
        {
            return null;
        }

        #endregion
    }
}
