/*
 * Runs one backup request on a background thread and records how it ended. Execute starts Run on a
 * new thread and Wait joins that thread. Run builds an SmBackupRequest from the task's plan, host,
 * objects, operation data and context, and marks it as an internal request. It then sends the
 * request to the protection service on the host and sets status to eSuccess or eError, keeping any
 * exception in smException. status and smException are written on the worker thread without
 * locking, so they are read after Wait returns.
 */
using System.Threading;
using System;
using System.Collections.Generic;
using System.ServiceModel;


namespace GaldaLor.SnapManager
{
    public class SmBackupTask
    {
        /// <summary>
        /// Moves from eUnknown to eExecutionOn when Run starts, then to eSuccess or eError when it
        /// ends.
        /// </summary>
        public SmStatus status = SmStatus.eUnknown;
        public SmException smException;

        protected Thread thread;
        protected SmAppInstance m_AppInstance;
        protected List<SmObject> m_lstObjects = new List<SmObject>();
        protected SmOperationData m_OperationData = new SmOperationData();
        /// <summary>
        /// The local machine is the default host, and only the parameterless constructor keeps it.
        /// </summary>
        protected string m_strHost = System.Environment.MachineName;
        protected string m_strType = string.Empty;
        protected string m_strPg = string.Empty;
        protected string m_pgId = string.Empty;
        protected string m_Id;
        protected SmContext m_context;

        public SmBackupTask() 
        {
        }

        public SmBackupTask(string strPg, string strPgId, string strHost, string strType,
            List<SmObject> lstObjects, SmOperationData operationData, string id, SmContext context)
        {
            m_pgId = strPgId;
            m_strPg = strPg;
            m_strHost = strHost;
            m_strType = strType;
            m_lstObjects = lstObjects;
            m_OperationData = operationData;
            m_Id = id;
            // The context is stored as the result of Clone, not the caller's object; a null
            // context throws here.
            m_context = (SmContext)context.Clone();
        }

        public void Execute()
        {
            // Each call creates a new thread and overwrites the field, so if Execute is called
            // twice, Wait joins only the latest thread.
            thread = new Thread(new ThreadStart(this.Run));
            thread.Start();
        }

        public void Wait()
        {
            try
            {
                // Returns at once if Execute was never called and no thread was assigned.
                if (this.thread == null)
                {
                    return;
                }
                // Blocks until Run finishes. Any exception from Join is swallowed by the empty
                // catch blocks below.
                thread.Join();
            }
            catch (Exception)
            {
            }
            catch
            {
            }
        }

        public void Run()
        {
            try
            {
                status = SmStatus.eExecutionOn;

                SmBackupRequest backupRequest = new SmBackupRequest();
                backupRequest.Id.Id = m_Id;
                // The application type is always _hv on m_strHost; m_strType is used only in
                // GetDescription.
                backupRequest.AppInstance = new SmAppInstance(m_strHost, ApplicationTypes._hv);
                backupRequest.AppObjects = m_lstObjects;
                
                backupRequest.Data = m_OperationData;
                backupRequest.Context = m_context;
                // Clears the report entry on the request context before the request is sent.
                backupRequest.Context[SmKeys._report, Types._str] = string.Empty;

                //Set the job id in the request dictionary object
                backupRequest.Data[SmBackupMetadata.job_id] = new SmKeyValue(SmBackupMetadata.job_id, m_Id.ToString(), Types._str);
                
                //Set the plan id and plan name in the request object
                backupRequest.Data[SmBackupMetadata.pg_name] = new SmKeyValue(SmBackupMetadata.pg_name, m_strPg, Types._str);
                // Plan name, plan id and job id are written into the operation data under the
                // backup metadata keys; m_Id is null for a task built with the parameterless
                // constructor, so the job id line before this throws and Run ends in eError.
                backupRequest.Data[SmBackupMetadata.pg_id] = new SmKeyValue(SmBackupMetadata.pg_id, m_pgId, Types._str);
                
                //This is to indicate that the backup request is an internal request to event service.
                backupRequest.Data[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, "True", Types._bool);

                // The port comes from PortHelper for the same host that is used in the request.
                SnapManagerServer snapManagerServer = new SnapManagerServer( m_strHost, PortHelper.GetPortHelper().GetPort(m_strHost));
                
                ProtectionServiceClient protectionServiceClient = ProtectionServiceClientFactory.CreateInstanceEx(snapManagerServer);
                // The using block disposes the client after CreateBackup, even when CreateBackup
                // throws.
                using (protectionServiceClient)
                {
                    protectionServiceClient.channel.CreateBackup(backupRequest);
                }

                // Success is recorded only after CreateBackup returns without an exception.
                status = SmStatus.eSuccess;
            }
            catch (Exception ex)
            {
                status = SmStatus.eError;
                string msg = String.Format("An error occurred in the backup process.[Host: {0}]",
                    m_strHost);
                // Wraps the original exception with a message naming the host, so a caller can
                // tell which task failed.
                smException = new SmException(ex, msg);
            }
            catch
            {
                status = SmStatus.eError;
                string msg = String.Format("An error occurred in the backup process.[Host: {0}]",
                    m_strHost);
                smException = new SmException(msg);
            }
            finally
            {
                // Whatever the outcome, including a failure before the request is sent, the
                // internal-request flag in m_OperationData is set back to False.
                m_OperationData[SmKeys._internal_req] = new SmKeyValue(SmKeys._internal_req, "False", Types._bool);
            }
        }

        public string GetDescription()
        {
            // The description ends with a newline, so several descriptions can be joined one per
            // line.
            return string.Format("Backup Task [Host: {0}, Type: {1}]\n", m_strHost, m_strType);
        }

        /// <summary>
        /// Setting this replaces the thread that Wait joins.
        /// </summary>
        public Thread BackupThread
        {
            get {return this.thread;}
            set {this.thread = value;}
        }

        public List<SmObject> lstObjects
        {
            get { return this.m_lstObjects; }
        }

        public SmContext Context
        {
            get { return this.m_context; }
            set { this.m_context = value; }
        }      
    }
}
