/*
 * Implements Set-SMHVDataSet, which updates an existing protection group (dataset) on the local
 * SnapManager server. It can rename the group, change its description and replace its members with
 * virtual machines chosen per host. ModifyDataSet finds the group, loads the registered hosts and
 * starts one asynchronous resource enumeration for each requested host it can match. Results come
 * back through SetOperationStatus, which filters each host's VMs by the user's list, stores them
 * in hostvms and hostsmObject under locker, and lowers runningTasks. Once that count reaches zero,
 * AddResourcetoProtectionGroup rebuilds the group's members, a modify operation is started, and
 * manualEvent blocks until its done or failed callback. The class passes itself to the delegators
 * as the callback target.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Text.RegularExpressions;
using System.Management.Automation;
using System.Net.Sockets;
using System.Threading;
using System;

namespace SmhvPSSnapin
{
    /// <summary>
    /// A Command to edit a dataset.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "SMHVDataSet", SupportsShouldProcess=true)]
    public class SMHVModifyDatsSet : PSCmdlet, GaldaLor.SnapManager.INonQueueOperation
    {
        /// <summary>
        /// Name of the Dataset.
        /// </summary>
        private string name ;
        /// <summary>
        /// Description of the Dataset.
        /// </summary>
        private string description;
        /// <summary>
        /// Hash table of VM information.
        /// </summary>
        private Hashtable[] vms;
        /// <summary>
        /// Guards hostsmObject and hostvms, which enumeration callbacks fill from other threads.
        /// </summary>
        private object locker = new object(); 
        
        /// <summary>
        /// Dictionary to store the VM Host mapping.
        /// </summary>
        private Dictionary<string,string> hostVmsMapping = new Dictionary<string,string>() ;
        /// <summary>
        /// Dictionary to store the VM Host mapping.
        /// </summary>
        private Dictionary<string, List<GaldaLor.SnapManager.SmObject>> hostvms = new Dictionary<string, List<GaldaLor.SnapManager.SmObject>>() ;
        /// <summary>
        /// Running taks to track the threads spawned.
        /// </summary>
        private int runningTasks;
        /// <summary>
        /// Host list under which vm to be searched
        /// </summary>
        private List<GaldaLor.SnapManager.SmHost> m_hosts;
        /// <summary>
        /// Dataset which has to be modified.
        /// </summary>
        private GaldaLor.SnapManager.SmMgmtGroup m_group;
        /// <summary>
        /// Manual reset event to control to the thread synchronity
        /// </summary>
        private System.Threading.ManualResetEvent manualEvent;
        /// <summary>
        /// Host objects handed back by finished enumerations, searched by GetHostSmobject once all
        /// enumerations are over.
        /// </summary>
        private List<GaldaLor.SnapManager.SmObject> hostsmObject = new List<GaldaLor.SnapManager.SmObject>();
        /// <summary>
        /// The name of the dataset.
        /// </summary>
        [Parameter(Mandatory = true,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = true,
                    HelpMessage = "Specify the dataset name.")]
        public string DataSetName 
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = true,
                    HelpMessage = "Specfiy the description.")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        [Parameter(Mandatory = false,
                    ValueFromPipeline = false,
                    ValueFromPipelineByPropertyName = true,
                    HelpMessage = "Virtual machine names.")]
        public Hashtable[] VMs
        {
            get
            {
                return vms;
            }
            set
            {
                vms = value;
            }
        }

        protected override void ProcessRecord()
        {
            try
            {
                // The regex matches any character outside its class, so one such character fails
                // the check. For example, "SalesDS1" passes and "Sales DS" fails on the space.
                if (!IsAlphaNumeric(name))
                {
                    // The result of DataSet.IsAlphaNumeric is not read, so the modify goes ahead
                    // unless that call throws.
                    DataSet.IsAlphaNumeric(name);
                }

                ModifyDataSet(); 
            }
            catch (Exception ex)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("Modified Dataset failed reason = " + ex.Message);
                // Failures from ModifyDataSet end the command here, carrying only the message and
                // using OPERATION_FAILED as the error id.
                ThrowTerminatingError(new ErrorRecord(new Exception(ex.Message),
                                               SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.OPERATION_FAILED),
                                               ErrorCategory.OpenError,
                                               this));
               
            }
        }

        /// <summary>
        /// Begin processing override. Turn ON logging.
        /// </summary>
        protected override void BeginProcessing()
        {
            // Same log setup as the other cmdlets: the log is opened by file name and set to
            // Verbose before the first message.
            string LOG_FILE = string.Format("SMHVPSSnapIn.log", new object[0]);
            GaldaLor.SnapManager.LogUtility.GetUniqueInstance(LOG_FILE);
            GaldaLor.SnapManager.LogUtility.GetUniqueInstance(LOG_FILE).ApplogLevel = System.Diagnostics.TraceLevel.Verbose;
            base.WriteDebug(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            GaldaLor.SnapManager.LogUtility.WriteLog(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            base.BeginProcessing();
        }

        /// <summary>
        /// End processing override.
        /// </summary>
        protected override void EndProcessing()
        {
            base.WriteDebug(string.Format("{0} begin processing", this.MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }

        /// <summary>
        /// Allow only the characters that are Alphanumeric
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        private bool IsAlphaNumeric(String strToCheck)
        {
            Regex objAlphaNumericPattern = new Regex("[^A-Za-z0-9-_]");
            return !objAlphaNumericPattern.IsMatch(strToCheck); 
        }

        /// <summary>
        /// To Modify dataset.
        /// </summary>
        private void ModifyDataSet()
        {
            try
            {
                GaldaLor.SnapManager.SnapManagerServer smserver = null;
                // Each record piped in starts from no hosts, as the fields outlive it.
                hostVmsMapping.Clear();
                hostvms.Clear();
                hostsmObject.Clear();

                // The server is addressed as LOCALHOST at the port PortHelper reports for it.
                smserver = new GaldaLor.SnapManager.SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, GaldaLor.SnapManager.PortHelper.
                                                                        GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));
                

                SnapMgrCoreClient.SMProtectionGroupEnumCommand groupEnumCommand = new SnapMgrCoreClient.SMProtectionGroupEnumCommand(smserver);
                // The group is only looked up when enumeration succeeds and returns at least one
                // group. The Where(p => true) filter keeps everything, so the count is just the
                // number of groups.
                if (groupEnumCommand.Execute() && groupEnumCommand.ProtectionGroups != null && groupEnumCommand.ProtectionGroups.Where(p => true).Count<GaldaLor.SnapManager.SmMgmtGroup>() > 0)
                {
                    // The comparison lower-cases both sides, so "sales" finds a group named
                    // "Sales", and the first such group wins.
                    this.m_group = groupEnumCommand.ProtectionGroups.Where(p => p.Name.ToLower() == name.ToLower()).FirstOrDefault<GaldaLor.SnapManager.SmMgmtGroup>();

                    // A missing or nameless group gets the localized "dataset does not exist"
                    // message formatted with the requested name. The message is logged and thrown,
                    // and ProcessRecord turns it into a terminating error.
                    if (this.m_group == null || (this.m_group != null && string.IsNullOrEmpty(this.m_group.Name)))
                    {
                        string strMsg = string.Format(SnapMgrCoreResource.SnapMgrResourceAccessor.GetString(SnapMgrCoreResource.MessageConstants.IDS_CMDLET_DATASETNOTEXISTS), name);
                        GaldaLor.SnapManager.LogUtility.WriteLog(strMsg);
                        throw new Exception(strMsg);
                    }
                }


                smserver = new GaldaLor.SnapManager.SnapManagerServer(GaldaLor.SnapManager.PortConstants.LOCALHOST, 
                                                                        GaldaLor.SnapManager.PortHelper.GetPortHelper().GetPort(GaldaLor.SnapManager.PortConstants.LOCALHOST));
                GaldaLor.SnapManager.SmGetRegisteredHostsRequest request;
                request = new GaldaLor.SnapManager.SmGetRegisteredHostsRequest();
                // Asks for registered hosts with the SnapManager-core check enabled. The resulting
                // m_hosts list is what FindHost searches.
                request.CheckSMCoreConfigured = true;
                var response = GaldaLor.SnapManager.HostRegistrationMgmtServiceClientFactory.CreateInstance(smserver).channel.GetRegisteredHosts(request);
                m_hosts = response.HostInfo.Hosts;
                string strUserSpecifiedHost = string.Empty;

                if (vms != null && vms.Where(p => true).Count<Hashtable>() > 0)
                {
                    foreach (Hashtable htable in vms)
                    {
                        // Each hashtable must have "Host" and "Names" keys. A missing key returns
                        // null from the indexer, ToString then throws, and the command ends.
                        strUserSpecifiedHost = htable["Host"].ToString();
                        //check if host address is fq or short name this is very imp
                        string remoteMachineAddressResolvedName = string.Empty;
                        SocketError errorCode = SocketError.Success;
                        // GetHostName normalizes the user's host string. A non-empty
                        // remoteMachineAddressResolvedName is treated as an error message and
                        // thrown, and errorCode is not read afterwards.
                        string strHostName = SnapMgrCoreClient.RemoteHostMgmtHelper.GetHostName(strUserSpecifiedHost, ref remoteMachineAddressResolvedName, ref errorCode);
                        if (!string.IsNullOrEmpty(remoteMachineAddressResolvedName))
                        {
                            throw new Exception(remoteMachineAddressResolvedName);
                        }
                        // FindHost returns the registered host of that name, or null when none is.
                        GaldaLor.SnapManager.SmHost host = this.FindHost(strHostName);
                        // Keys are lower-cased so GetUserListedVms can find them from a callback's
                        // machine name. The value is the raw Names text, such as "vm1,vm2" or "*".
                        // Naming the same host twice makes Dictionary.Add throw.
                        hostVmsMapping.Add(strHostName.ToLower(), htable["Names"].ToString());

                        // Unregistered hosts are still recorded in the mapping but never
                        // enumerated. The counter is raised before Start, so a callback that
                        // finishes at once cannot take it below zero.
                        if (host != null)
                        {
                            Interlocked.Increment(ref this.runningTasks);
                            SnapMgrCoreClient.ResourceEnumOperation resourceEnumOperation = new SnapMgrCoreClient.ResourceEnumOperation(host);
                            resourceEnumOperation.IsHostResourceEnum = true;
                            SnapMgrCoreClient.ResourceEnumDelegator enumDelegator = new SnapMgrCoreClient.ResourceEnumDelegator(this, resourceEnumOperation);
                            enumDelegator.Start();
                        }
                    }
                }
                // Busy-waits until each enumeration callback, done or failed, lowers the count.
                do
                {

                } while (Volatile.Read(ref this.runningTasks) > 0);

                // Writes back the name the user typed, so a group found as "Sales" through "sales"
                // is saved as "sales".
                this.m_group.Name = this.name;
                
                // An empty or missing description leaves the group's current one unchanged.
                if (!string.IsNullOrEmpty(this.description))
                {
                    this.m_group.Description = Description;
                }
               
                // The members are replaced only when at least one enumeration produced a VM list.
                // Otherwise the group's existing members are sent unchanged.
                if (hostvms.Where(p => true).Count() > 0)
                    AddResourcetoProtectionGroup();

                // The event is created before the delegator starts so that SetOperationStatus has
                // an event to Set.
                manualEvent = new ManualResetEvent(false);

                // The operation is built as a modify (PGModifyOperation) of m_group against
                // "localhost".
                SnapMgrCoreClient.ProtectionCreateOperation protectionCreateOperation = new SnapMgrCoreClient.ProtectionCreateOperation("localhost", this.m_group, SnapMgrCoreClient.enumProtectionGroupOperation.PGModifyOperation);

                // Start the delegator.
                SnapMgrCoreClient.ProtectionGroupCreateDelegator protectionGroupCreateDelegator = new SnapMgrCoreClient.ProtectionGroupCreateDelegator(this, protectionCreateOperation);
                protectionGroupCreateDelegator.Start();
                // Released when the modify is done or has failed; a failure ends the command with
                // its message.
                manualEvent.WaitOne();
                if (protectionCreateOperation.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationFailed)
                {
                    throw new Exception(protectionCreateOperation.OperationResult.Message);
                }
                // The output is a DataSet built from the modified m_group.
                base.WriteObject(DataSet.CreateDataSet(m_group)); 
            }
            catch (Exception ex)
            {
                // Logged under the "EnumHostPGMembers" label and rethrown unchanged to
                // ProcessRecord.
                GaldaLor.SnapManager.LogUtility.WriteLog("EnumHostPGMembers failed reason = " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// Rebuilds the group's members from the enumeration results, with one host node per key in
        /// hostvms holding that host's filtered VMs. Because the children are cleared first, found
        /// is only set when a host node added earlier in this loop has the same name, ignoring
        /// case. A host missing from hostsmObject makes the method return, so any hosts later in
        /// the dictionary are not added.
        /// </summary>
        private void AddResourcetoProtectionGroup()
        {
            this.m_group.Children.Clear();//adds only valid ones 

            foreach (KeyValuePair<string, List<GaldaLor.SnapManager.SmObject>> kv in hostvms)
            {
                var host2Find = kv.Key;

                var host2Add = GetHostSmobject(host2Find);
                bool found = false;

                foreach (var h in this.m_group.Children)
                {
                    if (h.Name.ToLower() == host2Find.ToLower())
                    {
                        GaldaLor.SnapManager.LogUtility.WriteLog("AddResourcetoProtectionGroup Found host2objFind - " + host2Find.ToLower());
                        found = true;
                        break;
                    }
                }

                if (host2Add == null)
                {
                    return;
                }

                if (!found && host2Add != null)
                {
                    // Clears the host object's own enumerated children so that only the filtered
                    // VMs added below end up under it.
                    host2Add.Children.Clear();
                    this.m_group.Children.Add(host2Add);
                }

                foreach (var h in this.m_group.Children)
                {
                    if (h.Name.ToLower() == host2Find.ToLower())
                    {
                        // Adds the VM list to every child whose name matches, ignoring case.
                        h.Children.AddRange(kv.Value);
                    }
                }

            }
        }
        /// <summary>
        /// Returns the first entry in hostsmObject whose name matches host2Find, ignoring case, or
        /// null. It reads without the lock, which is only sound after the enumeration wait has
        /// ended.
        /// </summary>
        public GaldaLor.SnapManager.SmObject GetHostSmobject(string host2Find)//find host SmObject based on host name from global list
        {
            GaldaLor.SnapManager.SmObject ret = null; ;
            foreach (var h in hostsmObject)
            {
                if (host2Find.ToLower() == h.Name.ToLower())
                {
                    ret = h;
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns an empty list for "*", and the callers read an empty list as "take every VM".
        /// Otherwise it splits on commas without trimming, so "vm1, vm2" gives "vm1" and " vm2",
        /// and the comparison later trims them. A host missing from hostVmsMapping throws
        /// KeyNotFoundException, which is logged and rethrown.
        /// </summary>
        private List<string> GetUserListedVms(string hostName)
        {
            List<string> lstVmName = new List<string>();
            try
            {
                string strVmList = hostVmsMapping[hostName.ToLower()];

                if (strVmList != "*")
                {
                    lstVmName = strVmList.Split(',').ToList();
                }
            }
            catch (Exception exp)
            {
                GaldaLor.SnapManager.LogUtility.WriteLog("GetUserListedVms exception ex - " + exp.ToString());
                throw;
            }
            return lstVmName;
        }

        /// <summary>
        /// Tries to find given host name
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        private GaldaLor.SnapManager.SmHost FindHost(string Name)
        {
            foreach (GaldaLor.SnapManager.SmHost host in m_hosts)
            {
                if (host.Name.ToUpper() == Name.ToUpper())
                {
                    return host;
                }
            }

            return null;
        }
        public delegate void SetOperationStatusDelegate(GaldaLor.SnapManager.SMOperation operation) ;

        /// <summary>
        /// Called by the delegators as their operations change state. For the modify operation it
        /// releases manualEvent on done or failed and ignores other states. For an enumeration it
        /// gathers that host's VMs and lowers runningTasks once on each path that returns normally.
        /// </summary>
        public void SetOperationStatus(GaldaLor.SnapManager.SMOperation op)
        {
            if (op is SnapMgrCoreClient.ProtectionCreateOperation)
            {
                if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationDone || op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationFailed)
                {
                    manualEvent.Set();
                }
            }

            if (op is SnapMgrCoreClient.ResourceEnumOperation)
            {
                SnapMgrCoreClient.ResourceEnumOperation enumOp = (SnapMgrCoreClient.ResourceEnumOperation)op;
                List<GaldaLor.SnapManager.SmObject> usrSpecVM2Add = new List<GaldaLor.SnapManager.SmObject>();//new object to add
                
                // A failed enumeration adds no VMs or host object for its machine, but still
                // counts as finished.
                if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationFailed)
                    Interlocked.Decrement(ref this.runningTasks);
                if (op.OperationStatus == GaldaLor.SnapManager.SMOperationStatus.OperationDone)
                {
                    // Runs before the null check, and it appends group members that the host no
                    // longer reports to the same list that is filtered below. For example, a
                    // dataset VM "old" that is missing from host H's enumeration is still kept
                    // when the user's list for H names "old" or is "*".
                    UpdateDeletedVMListFromDataset(enumOp.SMchildobjects, op.MachineName);//adds dummy vm data to the corresponding host for user specified vms 
                    

                    if (enumOp.SMchildobjects == null)
                    {
                        Interlocked.Decrement(ref this.runningTasks);
                        return;
                    }

                    lock (locker)
                    {
                        this.hostsmObject.Add(enumOp.SmHostInfo);//add host to the global list
                    }
                    // The machine name must match a key in hostVmsMapping once lower-cased, or
                    // this call throws.
                    List<string> lstUserSpecifiedVms = GetUserListedVms(op.MachineName);
                    foreach (var o in enumOp.SMchildobjects)
                    {
                        GaldaLor.SnapManager.SmHyperVVM vm = null;
                        if (o is GaldaLor.SnapManager.SmHyperVVM)
                        {
                            // Hyper-V VMs take their name and GUID from vminfoDetail. Other
                            // objects below use their own Name and Id, but both are typed
                            // HYPERV_VM.
                            vm = o as GaldaLor.SnapManager.SmHyperVVM;
                            var x = new GaldaLor.SnapManager.SmObject
                            {
                                Name = vm.vminfoDetail.szName,
                                Host = op.MachineName,
                                Id = vm.vminfoDetail.szGUID,
                                Type = GaldaLor.SnapManager.ApplicationTypeConstants.HYPERV_VM
                            };
                            // Matching trims both sides but keeps case. For example, "vm1, VM2"
                            // keeps VMs named "vm1" and "VM2" but not "vm2".
                            if (lstUserSpecifiedVms != null && lstUserSpecifiedVms.Where(p => true).Count<string>() > 0)
                            {
                                var matchedvm = lstUserSpecifiedVms.Where(s => s.Trim() == x.Name.Trim()).FirstOrDefault<string>();
                                if (!string.IsNullOrEmpty(matchedvm))
                                {
                                    usrSpecVM2Add.Add(x);
                                }
                            }
                            else
                                usrSpecVM2Add.Add(x);
                        }
                        else
                        {
                            var x = new GaldaLor.SnapManager.SmObject
                            {
                                Name = o.Name,
                                Host = op.MachineName,
                                Id = o.Id,
                                Type = GaldaLor.SnapManager.ApplicationTypeConstants.HYPERV_VM
                            };
                            if (lstUserSpecifiedVms != null && lstUserSpecifiedVms.Where(p => true).Count<string>() > 0)
                            {
                                var matchedvm = lstUserSpecifiedVms.Where(s => s.Trim() == x.Name.Trim()).FirstOrDefault<string>();
                                if (!string.IsNullOrEmpty(matchedvm))
                                {
                                    usrSpecVM2Add.Add(x);
                                }
                            }
                            else
                                usrSpecVM2Add.Add(x);
                        }
                    }
                    lock (locker)
                    {
                        // Only the first result for a machine name is stored, and later ones for
                        // the same name are dropped.
                        if (!this.hostvms.ContainsKey(op.MachineName))
                            this.hostvms.Add(op.MachineName, usrSpecVM2Add);
                    }
                    // Callbacks may arrive on other threads than the waiting one.
                    Interlocked.Decrement(ref this.runningTasks);
                }
            }
        }

        /// <summary>
        /// This and the other empty callbacks below drop the operations' messages and progress
        /// nodes, so nothing of them reaches the PowerShell host.
        /// </summary>
        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, string sMachineName, string sMessage)
        {
        }

        public void CallbackMessage(GaldaLor.SnapManager.SMOperation operation, GaldaLor.SnapManager.SmEventMessage eventMessage) 
        {
        }

        public void AddProgressNode(GaldaLor.SnapManager.SMOperation op)
        {

        }

        public void RemoveProgressNode(GaldaLor.SnapManager.SMOperation op)
        {

        }
        /// <summary>
        /// Updates the Delete vms and added the dummy vms to the hostsmobject
        /// </summary>
        /// <param name="objectsInhost"></param>
        /// <param name="hostName"></param>
        private void UpdateDeletedVMListFromDataset(List<GaldaLor.SnapManager.SmObject> objectsInhost, string hostName)
        {
            if (objectsInhost == null)
                return;

            foreach (var resg in this.m_group.Children)
            {
                if (resg.Name.ToLower() == hostName.ToLower())
                {
                    foreach (var resf in resg.Children)
                    {
                        bool bVmResourceExists = GaldaLor.SnapManager.SmResourceManager.DoesVMResourceExist(objectsInhost, resf);
                        if (!bVmResourceExists)
                        {
                            GaldaLor.SnapManager.LogManager.Log(string.Format("UpdateDeletedVMListFromDataset found that resource = {0} id = {1} does not exist in the host enumeration but present in the dataset, this could be because vm is deleted now from the system, so adding a dummy entry", resf.Name, resf.Id));
                            objectsInhost.Add(resf); 
                        }
                    }
                }
            }
        }


    }
}
