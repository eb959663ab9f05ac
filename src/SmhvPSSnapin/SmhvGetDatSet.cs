/*
 * Four PowerShell cmdlets manage datasets, which the code handles as protection groups on the
 * local SnapManager server. Get-SMHVDataSet writes groups as DataSet objects, Remove-SMHVDataSet
 * deletes one or all of them after confirmation, Add-SMHVDataSet builds and creates a new group,
 * and Get-SMHVHost writes the registered hosts. Each cmdlet sets up logging in BeginProcessing and
 * does its work in ProcessRecord, where any exception becomes a terminating error. Add-SMHVDataSet
 * works in stages: it rejects an existing name, reads the registered hosts, and starts one
 * asynchronous resource enumeration per listed host. It spins until a shared counter drops to
 * zero, builds the group tree from what the SetOperationStatus callback collected, then starts the
 * create operation and waits on an event that the same callback sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Management;
using System.Management.Automation;
using GaldaLor.SnapManager;
using System.Management.Automation.Runspaces;
using System.Diagnostics;
using System.Text;
using System.Security.Principal;
using System.Linq;
using Microsoft.Win32;
using SnapMgrCoreResource;
using SnapMgrCoreClient;


namespace SmhvPSSnapin
{
    /// <summary>
    /// Get the dataset from protection hierarchy
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SMHVDataSet",
                            SupportsShouldProcess = true,
                            ConfirmImpact = ConfirmImpact.High,
                            SupportsTransactions = false)]
    public class SMHVGetDatsSet : PSCmdlet
    {
        #region parameters
        /// <summary>
        /// Holds DataSetName; a null or empty value means every protection group is returned.
        /// </summary>
        string name;
        /// <summary>
        /// Dataset name
        /// </summary>
        [ParameterAttribute(Mandatory = false,
                 ValueFromPipeline = false,
                 ValueFromPipelineByPropertyName = true,
            HelpMessage = ".")]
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
        #endregion

        /// <summary>
        /// Process every record
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {                
                // Only a supplied name goes through the name check; an empty or missing name skips
                // it, and GetDataSet then selects all groups.
                if (string.IsNullOrEmpty(name) == false)
                {
                    DataSet.IsAlphaNumeric(name);
                }

                GetDataSet();                
            }
            catch (Exception e)
            {
                LogUtility.WriteLog("Get dataset failed reason = " + e.Message);

                // Any failure from validation or enumeration becomes a terminating error. Only the
                // original message is carried into the new Exception, with the OPERATION_FAILED
                // resource string as error id and OpenError as category.
                ThrowTerminatingError(new ErrorRecord(new Exception(e.Message),
                    SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED),
                    ErrorCategory.OpenError, this));

            }

        }

        /// <summary>
        /// Start cmdlet execution
        /// </summary>
        protected override void BeginProcessing()
        {
            // Logging is set up once per pipeline, before any ProcessRecord call. The log instance
            // for SMHVPSSnapIn.log is fetched and its level raised to Verbose, then the start is
            // written to both the debug stream and the log.
            string m_logFile = null;
            m_logFile = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(m_logFile);
            LogUtility.GetUniqueInstance(m_logFile).ApplogLevel = TraceLevel.Verbose;
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));

            base.BeginProcessing();
        }

        /// <summary>
        /// Stop cmdlet execution
        /// </summary>
        protected override void EndProcessing()
        {
            // Runs once after the last record, but PowerShell does not call it after
            // ThrowTerminatingError, so a failed run has no end entry in the log.
            WriteDebug(string.Format("{0} End  processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} End  processing", MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }
        /// <summary>
        /// Returns the dataset
        /// </summary>

        private void GetDataSet()
        {
            // psObjects starts empty, so a name with no match, or a server with no groups, still
            // writes an empty list rather than nothing.
            List<SmMgmtGroup> groups = null;
            SmMgmtGroup group = null;
            List<DataSet> psObjects = new List<DataSet>(); ;

            LogUtility.WriteLog("In GetDataSet");

            try
            {
                // Each call opens its own client to the local SnapManager server, on the port that
                // PortHelper reports for localhost.
                SnapManagerServer managementServer = new SnapManagerServer(
                    PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SMProtectionGroupEnumCommand pgCommand = new SMProtectionGroupEnumCommand(managementServer);

                // When Execute returns false, nothing is written at all and no error is raised
                // here.
                if (pgCommand.Execute())
                {
                    if (string.IsNullOrEmpty(name) == false)
                    {
                        // This is an exact, case-sensitive match on the group name, and the first
                        // match wins. For example, asking for 'ds1' does not find a group stored
                        // as 'DS1'.
                        group = pgCommand.ProtectionGroups.Where(p => p.Name == name).FirstOrDefault();

                        if (group != null)
                        {
                            psObjects.Add(DataSet.CreateDataSet(group));
                        }
                    }
                    else
                    {
                        groups = pgCommand.ProtectionGroups;

                        foreach (SmMgmtGroup tmp_group in groups)
                        {
                            psObjects.Add(DataSet.CreateDataSet(tmp_group));
                        }
                    }

                    // WriteObject without enumeration emits the whole list as a single pipeline
                    // object, so callers receive one List<DataSet> rather than one item per group.
                    WriteObject(psObjects);
                }
            }
            catch (Exception excep)
            {
                // The failure is logged here, then rethrown with its original stack so
                // ProcessRecord can turn it into a terminating error.
                LogUtility.WriteLog("EnumHostPGMembers failed reason = " + excep.Message);
                throw;
            }
        }

    }

    /// <summary>
    /// Remove the dataset from protection hierarchy
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "SMHVDataSet",
                            SupportsShouldProcess = true,
                            ConfirmImpact = ConfirmImpact.High,
                            SupportsTransactions = false)]
    public class SMHVRemoveDatsSet : PSCmdlet
    {
        #region parameters
        /// <summary>
        /// Holds DataSetName; a null or empty value means every protection group is deleted.
        /// </summary>
        string name;
        
        /// <summary>
        /// Dataset name
        /// </summary>
        [ParameterAttribute(Mandatory = false,
                 ValueFromPipeline = false,
                 ValueFromPipelineByPropertyName = true,
            HelpMessage = "Name of the dataset")]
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
        #endregion

        /// <summary>
        /// Process every record
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {

                // Only a supplied name is passed to the name check; without one, RemoveDataSet
                // goes on to target all groups.
                if (string.IsNullOrEmpty(name) == false)
                {
                    DataSet.IsAlphaNumeric(name);
                }
                RemoveDataSet();
            }
            catch (Exception e)
            {
                // The failure is not logged here, because RemoveDataSet has already logged it
                // before rethrowing.
                ThrowTerminatingError(new ErrorRecord(new Exception(e.Message),
                    SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED),
                    ErrorCategory.OpenError, this));

            }
        }

        /// <summary>
        /// Start cmdlet execution
        /// </summary>
        protected override void BeginProcessing()
        {
            // This is the same logging setup as the other cmdlets: Verbose level for
            // SMHVPSSnapIn.log before the first record.
            string m_logFile = null;
            m_logFile = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(m_logFile);
            LogUtility.GetUniqueInstance(m_logFile).ApplogLevel = TraceLevel.Verbose;
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));

            base.BeginProcessing();
        }

        /// <summary>
        /// Stop cmdlet execution
        /// </summary>
        protected override void EndProcessing()
        {
            WriteDebug(string.Format("{0} end processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} end processing", MyInvocation.MyCommand.Name));

            base.EndProcessing();
        }

        /// <summary>
        /// Validate the application resource name
        /// </summary>
        /// <param name="strToCheck"></param>
        /// <returns></returns>
        private bool IsAlphaNumeric(string strToCheck)
        {
            // The character class is negated, so the pattern matches any character other than
            // ASCII letters, digits, hyphen or underscore, and a match means the name is invalid.
            // For example, 'ds_1-a' has no such character and gives true, 'ds 1' matches the space
            // and gives false, and an empty string gives true.
            System.Text.RegularExpressions.Regex rg = new System.Text.RegularExpressions.Regex(@"[^A-Za-z0-9-_]");
            return !rg.IsMatch(strToCheck);
        }

        /// <summary>
        /// Remove the protection group from the protection hierarchy
        /// </summary>
        private void RemoveDataSet()
        {
            try
            {
                // The command name serves as the caption of the confirmation prompt and appears in
                // the log lines.
                string actionName = MyInvocation.MyCommand.Name;
                string pgName = name;
                string caption = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_TITLE), pgName);

                ShouldProcessReason reason;
                // The prompt text is two resource strings joined together. It does not include the
                // group name, so the same text is shown whether one group or all groups are
                // targeted.
                string msg = SnapMgrResourceAccessor.GetString(MessageConstants.IDS_REMOVE_PROTECTION_GROUP_CONFIRM)
                                + SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASET_REMOVE);

                // With ConfirmImpact High, the user is asked to confirm unless confirmation is
                // turned off. -WhatIf or a refusal makes ShouldProcess return false, and reason
                // tells which of the two happened.
                if (this.ShouldProcess(msg, msg, actionName, out reason) == false)
                {
                    WriteDebug(string.Format("Should process returned false for reason: {0}", reason));
                    LogUtility.WriteLog(string.Format("Should process returned false for reason: {0}", reason));
                    // Returning here leaves every group in place and raises no error.
                    return;
                }


                WriteDebug(string.Format("Proceeding with {0} after confirmation", actionName));
                LogUtility.WriteLog(string.Format("Proceeding with {0} after confirmation", actionName));

                // Enum the protection groups to check if already exist
                SnapManagerServer managementServer = new SnapManagerServer(
                    PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                // Groups are enumerated first because the delete command takes a group object, not
                // a name.
                SMProtectionGroupEnumCommand pgCommand = new SMProtectionGroupEnumCommand(managementServer);

                if (pgCommand.Execute())
                {

                    // A single delete command, with its own server client, is reused: its
                    // ProtectionGroup is reassigned before each Execute.
                    SMProtectionGroupDeleteCommand command = new SMProtectionGroupDeleteCommand(
                    new SnapManagerServer(PortConstants.LOCALHOST,
                      PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST)));

                    if (string.IsNullOrEmpty(name) == false)
                    {
                        // This uses the same exact, case-sensitive name match as Get-SMHVDataSet;
                        // the first matching group is the one deleted.
                        command.ProtectionGroup = pgCommand.ProtectionGroups.Where(p => p.Name == name).FirstOrDefault();
                        command.Execute();
                    }
                    else
                    {
                        // With no name given, each enumerated group is deleted in turn, so once
                        // confirmed the whole set is removed.
                        foreach (SmMgmtGroup host in pgCommand.ProtectionGroups)
                        {
                            command.ProtectionGroup = host;
                            command.Execute();
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                // The failure is logged and rethrown so ProcessRecord reports it as a terminating
                // error.
                LogUtility.WriteLog("EnumHostPGMembers failed reason = " + excep.Message);
                throw;
            }
        }
    }

    /// <summary>
    /// add dataset in protection hierarchy
    /// </summary>
    [Cmdlet(VerbsCommon.Add, "SMHVDataSet",
                            SupportsShouldProcess = true)]
    public class SMHVAddDatsSet : PSCmdlet, INonQueueOperation
    {
        #region parameters
        /// <summary>
        /// DataSetName is mandatory, so name is set before ProcessRecord runs. The duplicate check
        /// in AddDataSet relies on that when it lower-cases it.
        /// </summary>
        string name;
        string description;

        /// <summary>
        /// Dataset name
        /// </summary>
        [ParameterAttribute(Mandatory = true,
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

        /// <summary>
        /// Dataset description
        /// </summary>
        [ParameterAttribute(Mandatory = false,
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

        /// <summary>
        /// Vhd names
        /// </summary>
        Hashtable[] vms;
        /// <summary>
        /// Each hashtable names one host and the VMs to take from it, under the keys Host and
        /// Names, for example @{Host='hv1'; Names='vm1, vm2'}. Names='*' takes every VM on that
        /// host.
        /// </summary>
        [ParameterAttribute(Mandatory = false,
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
        #endregion

        /// <summary>
        /// Process every record
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                if (string.IsNullOrEmpty(name) == false)
                {
                    DataSet.IsAlphaNumeric(name);
                }
                AddDataSet();
            }
            catch (Exception e)
            {
                // exception is handled
                LogUtility.WriteLog("Add Data Set failed reason = " + e.Message);

                // Failures are logged with their message and then raised as a terminating error
                // carrying only that message.
                ThrowTerminatingError(new ErrorRecord(new Exception(e.Message),
                    SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED),
                    ErrorCategory.OpenError, this));

            }
        }

        /// <summary>
        /// Start cmdlet execution
        /// </summary>
        protected override void BeginProcessing()
        {
            string m_logFile = null;
            m_logFile = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(m_logFile);
            LogUtility.GetUniqueInstance(m_logFile).ApplogLevel = TraceLevel.Verbose;
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));

            base.BeginProcessing();
        }

        /// <summary>
        /// Stop cmdlet execution
        /// </summary>
        protected override void EndProcessing()
        {
            WriteDebug(string.Format("{0} End processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} End processing", MyInvocation.MyCommand.Name));

            base.EndProcessing();
        }

        /// <summary>
        /// Counts host enumerations that have started but not yet reported back. AddDataSet raises
        /// it before each start, and SetOperationStatus lowers it.
        /// </summary>
        int runningTasks = 0;
        /// <summary>
        /// Holds the registered hosts read from the server in AddDataSet. FindHost searches this
        /// list, so it must be filled first.
        /// </summary>
        List<SmHost> m_hosts;
        /// <summary>
        /// The group being built. It is recreated per record, filled by
        /// AddResourcetoProtectionGroup, and then handed to the create operation.
        /// </summary>
        SmMgmtGroup m_group;
        /// <summary>
        /// Signalled by SetOperationStatus when the create operation reaches Done or Failed;
        /// AddDataSet waits on it.
        /// </summary>
        ManualResetEvent manualEvent;
        /// <summary>
        /// Maps each lower-cased resolved host name to the raw Names text from the VMs parameter;
        /// GetUserListedVms reads it back.
        /// </summary>
        Dictionary<string, string> hostVmsMapping = new Dictionary<string, string>();
        /// <summary>
        /// Maps each machine name to the VM objects chosen from that host's enumeration.
        /// SetOperationStatus writes it under a lock.
        /// </summary>
        Dictionary<string, List<SmObject>> hostvms = new Dictionary<string, List<SmObject>>();
        /// <summary>
        /// Holds the host objects reported by the enumerations, which GetHostSmobject looks up by
        /// name. It is guarded by the same lock on hostvms.
        /// </summary>
        List<SmObject> hostsmObject = new List<SmObject>();
        public delegate void SetOperationStatusDelegate(SMOperation operation);       

        /// <summary>
        /// Adds virtual machines to the hierarchy
        /// </summary>
        private void AddDataSet()
        {
            try
            {
                LogUtility.WriteLog("AddDataSet Enter");

                SnapManagerServer managementServer = null;

                // A fresh group with no children is made for each record, so nothing from an
                // earlier record is carried over.
                m_group = new SmMgmtGroup();
                // Each record piped in starts from no hosts, as the fields outlive it.
                hostVmsMapping.Clear();
                hostvms.Clear();
                hostsmObject.Clear();

                
                //* Add check to  prevent duplication of group name.
                //* Get protection group from repository and match against the name and avoid duplication.
                managementServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SMProtectionGroupEnumCommand pgCommand = new SMProtectionGroupEnumCommand(managementServer);

                // If the enumeration fails, the duplicate check is skipped and creation goes
                // ahead.
                if (pgCommand.Execute() == true)
                {
                    if (null != pgCommand.ProtectionGroups &&
                        pgCommand.ProtectionGroups.Count() > 0)
                    {
                        // The match is case-insensitive here, unlike in Get and Remove, so adding
                        // 'DS1' is refused when 'ds1' exists.
                        SmMgmtGroup foundPG = pgCommand.ProtectionGroups.Where(p => p.Name.ToLower() == name.ToLower()).FirstOrDefault();
                        if (null != foundPG)
                        {
                            string groupName = foundPG.Name;
                            if (string.IsNullOrEmpty(groupName) == false)
                            {
                                string message = string.Format(SnapMgrResourceAccessor.GetString(MessageConstants.IDS_CMDLET_DATASETNAMEEXIST), name);
                                LogUtility.WriteLog(message);
                                // This is thrown inside the try, so the catch below logs it again
                                // before it becomes a terminating error.
                                throw new Exception(message);
                            }
                        }
                    }

                }
                managementServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
                SmGetRegisteredHostsRequest request = new SmGetRegisteredHostsRequest();
                request.CheckSMCoreConfigured = true;
                SmGetRegisteredHostsResponse response = HostRegistrationMgmtServiceClientFactory.CreateInstance(managementServer).channel.GetRegisteredHosts(request);
                m_hosts = response.HostInfo.Hosts;
                if (null != vms && vms.Count() > 0)
                {
                    foreach (Hashtable host in vms)
                    {
                        // A missing Host or Names entry yields null, and ToString then throws,
                        // which ends the cmdlet with a terminating error.
                        string host2Find = host["Host"].ToString();                        
                        string resolvedHostName = string.Empty;
                        System.Net.Sockets.SocketError sockError = System.Net.Sockets.SocketError.Success;

                        // The second ref argument is treated as error text: any non-empty value is
                        // thrown as the exception message. Otherwise the returned name is used
                        // from here on.
                        string ResolvedHost = RemoteHostMgmtHelper.GetHostName(host2Find, ref resolvedHostName, ref sockError);
                        if (!string.IsNullOrEmpty(resolvedHostName)) 
                        {
                            throw new Exception(resolvedHostName);
                        }
                       
                        // Looks up the host among registered hosts, ignoring case; the result is
                        // null when the host is not registered.
                        SmHost computerInfo = FindHost(ResolvedHost);
                        // The mapping is added before the registration check, so an unregistered
                        // host gets a mapping but no enumeration. It therefore gets no entry in
                        // hostvms and no place in the group. Dictionary.Add throws when two
                        // entries resolve to the same host.
                        hostVmsMapping.Add(ResolvedHost.ToLower(), host["Names"].ToString());
                        if (computerInfo != null)
                        {
                            // The counter is incremented before Start so that a callback finishing
                            // quickly cannot lower it before it was raised.
                            Interlocked.Increment(ref runningTasks);
                            ResourceEnumOperation operation = new ResourceEnumOperation(computerInfo);
                            operation.IsHostResourceEnum = true;
                            ResourceEnumDelegator infraThread = new ResourceEnumDelegator(this, operation);
                            // Results arrive through SetOperationStatus, which fills hostsmObject
                            // and hostvms for this host.
                            infraThread.Start();
                        }
                    }
                    // Blocks until every host enumeration started above has reported back, because
                    // each ResourceEnumOperation, done or failed, decrements runningTasks in
                    // SetOperationStatus.
                    do
                    {
                    } while (Volatile.Read(ref runningTasks) > 0);
                }

                // Name and description are set only after the enumeration wait, just before the
                // children are attached.
                m_group.Name = name; 
                m_group.Description = Description;
                // Turns hostvms and hostsmObject into the group's host and VM children. It needs
                // every enumeration to have finished first.
                AddResourcetoProtectionGroup();

                // The event is created before the create operation starts, because
                // SetOperationStatus calls Set on it when the operation is done or has failed.
                manualEvent = new ManualResetEvent(false);               
                // The create operation works on m_group itself, so the group written out below is
                // the same object that was created.
                ProtectionCreateOperation protectionCreateOperation = new ProtectionCreateOperation("localhost", m_group);
                ProtectionGroupCreateDelegator protectionGroupCreateDelegator = new ProtectionGroupCreateDelegator(this, protectionCreateOperation);
                protectionGroupCreateDelegator.Start();
                // Blocks with no timeout until SetOperationStatus sees the create operation end.
                manualEvent.WaitOne();
                // Done falls through to the output step; Failed is thrown with the operation's own
                // result message.
                if (protectionCreateOperation.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    throw new Exception(protectionCreateOperation.OperationResult.Message);
                }

                WriteObject(DataSet.CreateDataSet(m_group));

            }
            catch (Exception excep)
            {
                LogUtility.WriteLog("EnumHostPGMembers failed reason = " + excep.Message);
                throw;
            }
            // This is reached only on success, since the catch always rethrows.
            LogUtility.WriteLog("AddDataSet Exit");
        }

        /// <summary>
        /// Performs actual addition of resources to protection group
        /// </summary>
        private void AddResourcetoProtectionGroup()
        {
            LogUtility.WriteLog("AddResourcetoProtectionGroup Enter");
            // Children are cleared first so each host is attached only once, from hostvms.
            m_group.Children.Clear();
            
            // For example, hostvms {'hv1': [vm1, vm2]} with a host object 'HV1' in hostsmObject
            // gives a group child 'HV1' whose children are vm1 and vm2.
            foreach (KeyValuePair<string, List<SmObject>> mapping in hostvms)
            {
                string hostName = mapping.Key;
                // Finds the host object reported by that host's enumeration, matched
                // case-insensitively.
                SmObject hostObject = GetHostSmobject(hostName);
                bool hostExistInGroup = false;

                foreach (SmObject protectObject in m_group.Children)
                {
                    if (protectObject.Name.ToLower() == hostName.ToLower())
                    {
                        hostExistInGroup = true;
                        break;
                    }
                }

                // A host with no reported object ends the whole method, so hosts later in hostvms
                // are not added either, while those already added stay.
                if (hostObject == null)
                {
                    return;
                }

                if (!hostExistInGroup && hostObject != null)
                {
                    // The host object from the enumeration is changed in place: its own children
                    // are dropped so only the chosen VMs are attached below.
                    hostObject.Children.Clear();
                    m_group.Children.Add(hostObject);
                }
                                
                // Appends the chosen VMs to every child whose name matches the host, ignoring
                // case.
                foreach (SmObject protectObject in m_group.Children)
                {
                    if (protectObject.Name.ToLower() == hostName.ToLower())
                    {
                        protectObject.Children.AddRange(mapping.Value);
                    }
                }
            }

            LogUtility.WriteLog("AddResourcetoProtectionGroup Exit");

        }

        /// <summary>
        /// Gets the SmObject with same host name
        /// </summary>
        /// <param name="host2Find"> string: host name</param>
        /// <returns> Smobject : Represents host resource type</returns>
        public SmObject GetHostSmobject(string host2Find)
        {
            // A linear, case-insensitive search that returns the first match, or null when no
            // enumeration reported that host.
            SmObject tempObject = null;
            foreach (SmObject hostobject in hostsmObject)
            {
                if (host2Find.ToLower() == hostobject.Name.ToLower())
                {
                    tempObject = hostobject;
                    return tempObject;
                }
            }

            return tempObject;
        }

        /// <summary>
        /// Finds the registered host based on given host name
        /// </summary>
        /// <param name="Name">string: host name</param>
        /// <returns></returns>
        private SmHost FindHost(string Name)
        {
            // Compares upper-cased names, so 'hv1' and 'HV1' match, and returns the first
            // registered host with that name.
            foreach (SmHost host in m_hosts)
            {
                if (host.Name.ToUpper() == Name.ToUpper())
                {
                    return host;
                }
            }

            return null;
        }


        /// <summary>
        /// Returns the virtual machine names listed for the given host
        /// </summary>
        /// <param name="hostName"></param>
        /// <returns></returns>
        private List<string> GetUserListedVms(string hostName)
        {
            // An empty list means no filter, and SetOperationStatus then keeps every VM of the
            // host.
            List<string> vms = new List<string>();
            try
            {
                // The lookup is keyed by lower-cased name. A host without an entry makes the
                // indexer throw KeyNotFoundException, which is logged and rethrown.
                string separatedvms = hostVmsMapping[hostName.ToLower()];

                // '*' leaves the list empty, meaning all VMs. Otherwise the text is split on
                // commas without trimming, so 'vm1, vm2' gives 'vm1' and ' vm2', and the later
                // comparison trims both sides. An empty Names gives one empty item, which never
                // counts as a match, so no VM is taken from that host.
                if (separatedvms != "*")
                {
                    vms = separatedvms.Split(',').ToList<string>();
                }
            }
            catch (Exception ex)
            {
                LogUtility.WriteLog("GetUserListedVms exception - " + ex.ToString());
                throw;
            }

            return vms;
        }

        /// <summary>
        /// Updates operation status
        /// </summary>
        /// <param name="op"></param>
        public void SetOperationStatus(SMOperation op)
        {
            // Called back for both operation kinds. Done or failed sets the event or lowers the
            // counter.
            if (op is ProtectionCreateOperation)
            {
                // Intermediate status reports are ignored; only a terminal state releases the wait
                // in AddDataSet.
                if (op.OperationStatus == SMOperationStatus.OperationDone || op.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    manualEvent.Set();
                }
            }

            if (op is ResourceEnumOperation)
            {
                ResourceEnumOperation enumOp = (ResourceEnumOperation)op;
                List<SmObject> childObjects = new List<SmObject>();
                // A failed host enumeration only lowers the counter, so the host gets no entry in
                // hostvms and is left out of the group.
                if (op.OperationStatus == SMOperationStatus.OperationFailed)
                {
                    Interlocked.Decrement(ref runningTasks);
                }
                if (op.OperationStatus == SMOperationStatus.OperationDone)
                {                     
                    // This runs before the null check. It appends VMs that are already in m_group
                    // under this host but missing from the enumeration, changing that list in
                    // place, so they stay selectable below.
                    UpdateDeletedVMListFromDataset(enumOp.SMchildobjects, op.MachineName);
                    // A finished enumeration with no child list counts as done but adds neither a
                    // host object nor VMs.
                    if (enumOp.SMchildobjects == null)
                    {
                        Interlocked.Decrement(ref runningTasks);
                        return;
                    }

                    // hostvms also serves as the lock object for hostsmObject, since several
                    // enumerations may report at once.
                    lock (hostvms)
                    {
                        hostsmObject.Add(enumOp.SmHostInfo);
                    }

                    // Throws if this machine name, lower-cased, was not recorded from the VMs
                    // parameter.
                    List<string> userListedVMs = GetUserListedVms(op.MachineName);
                    foreach (SmObject AppResource in enumOp.SMchildobjects)
                    {                    
                        // Hyper-V VM results take their name and id from vminfoDetail, and any
                        // other resource uses its own Name and Id. Both become plain SmObjects
                        // typed as Hyper-V VMs, with Host set to the machine name.
                        if (AppResource is SmHyperVVM)
                        {
                            SmHyperVVM vm = AppResource as SmHyperVVM;
                            SmObject smobj = new SmObject
                            {
                                Name = vm.vminfoDetail.szName,
                                Host = op.MachineName,
                                Id = vm.vminfoDetail.szGUID,
                                Type = ApplicationTypeConstants.HYPERV_VM
                            };
                            // With a user list, a VM is kept only if some listed name equals its
                            // name after trimming both sides, compared case-sensitively. For
                            // example, the list ['vm1', ' vm2'] keeps 'vm2' but not 'VM1' or
                            // 'vm3'.
                            if (userListedVMs != null && userListedVMs.Count() > 0 )
                            {
                                string vmNameMatch = userListedVMs
                                                                .FirstOrDefault(s => s.Trim() == smobj.Name.Trim());
                                if (string.IsNullOrEmpty(vmNameMatch) == false)
                                {
                                    childObjects.Add(smobj);
                                }
                                // Skips the unconditional add below, so VMs that fail the filter
                                // are dropped.
                                continue;
                            }
                            // If user provided list is empty then add all the vms In the host
                            childObjects.Add(smobj);
                            
                        }
                        else 
                        {
                            SmObject smobj = new SmObject
                            {
                                Name = AppResource.Name,
                                Host = op.MachineName,
                                Id = AppResource.Id,
                                Type = ApplicationTypeConstants.HYPERV_VM
                            };
                            // Applies the same trimmed, case-sensitive name filter as the Hyper-V
                            // VM branch.
                            if (userListedVMs != null && userListedVMs.Count() > 0 )
                            {
                                string vmNameMatch = userListedVMs
                                                                .FirstOrDefault(s => s.Trim() == smobj.Name.Trim());
                                if (string.IsNullOrEmpty(vmNameMatch) == false)
                                {
                                    childObjects.Add(smobj);
                                }
                                continue;
                            }
                            // If user provided list is empty then add all the vms In the host
                            childObjects.Add(smobj);
                        }
                    }
                   
                    lock (hostvms)
                    {
                        // Only the first result per machine name is kept; a later result for the
                        // same name is discarded.
                        if (hostvms.ContainsKey(op.MachineName) == false)
                        {
                            hostvms.Add(op.MachineName, childObjects);

                        }
                    }

                    // resource Enum completed for particular host.
                    Interlocked.Decrement(ref runningTasks);
                }
            }

        }

        /// <summary>
        /// Updates the deleted vms list from the dataset
        /// </summary>
        /// <param name="objectsInhost"> collection of smobject which are discovered from the host</param>
        private void UpdateDeletedVMListFromDataset(List<SmObject>objectsInhost, string hostName)
        {
            // A null list means nothing was enumerated, so there is nothing to add to.
            if (objectsInhost == null)
            {
                return;
            }

            // Walks the group's host children whose names match hostName, ignoring case, and
            // checks each of their VMs against the enumerated list.
            foreach (SmObject protectObject in m_group.Children)
            {
                if (protectObject.Name.ToLower() == hostName.ToLower())
                {
                    foreach (SmObject vmObject in protectObject.Children)
                    {
                        bool resourceExist = SmResourceManager.DoesVMResourceExist(objectsInhost, vmObject);
                        if (!resourceExist)
                        {
                            LogManager.Log(String.Format("UpdateDeletedVMListFromDataset found that resource = {0} id = {1} does not exist in the host enumeration but present in the dataset, this could be because vm is deleted now from the system, so adding a dummy entry", vmObject.Name, vmObject.Id));
                            // The VM from the group is added to the enumeration's own list, so it
                            // counts as a host resource in the selection that follows.
                            objectsInhost.Add(vmObject);
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Currently we do not handle call back messages
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="sMachineName"></param>
        /// <param name="sMessage"></param>
        public void CallbackMessage(SMOperation operation, string sMachineName, string sMessage) { }

        /// <summary>
        /// Currently we do not handle call back messages
        /// </summary>
        /// <param name="operation"></param>
        /// <param name="eventMessage"></param>
        public void CallbackMessage(SMOperation operation, SmEventMessage eventMessage)
        {
        }
        /// <summary>
        /// Currently we do not handle progress nodes
        /// </summary>
        /// <param name="op"></param>
        public void AddProgressNode(SMOperation op) { }

        /// <summary>
        /// Currently we do not handle progress nodes
        /// </summary>
        /// <param name="op"></param>
        public void RemoveProgressNode(SMOperation op) { }
    }
    /// <summary>
    /// Get regestered host in Protection hierarchy
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "SMHVHost",
                            SupportsShouldProcess = true,
                            SupportsTransactions = false)]
    public class SMHVGetHost : PSCmdlet
    {
        #region parameters
        /// <summary>
        /// Holds HostName; a null or empty value returns every registered host. After a successful
        /// lookup, GetHost replaces it with the resolved name.
        /// </summary>
        string hostName;

        /// <summary>
        /// Name of the host
        /// </summary>
        [ParameterAttribute(Mandatory = false,
                 ValueFromPipeline = false,
                 ValueFromPipelineByPropertyName = true,
            HelpMessage = "Name of the computer or host to get.")]
        public string HostName
        {
            get
            {
                return hostName;
            }
            set
            {
                hostName = value;
            }
        }
        #endregion

        /// <summary>
        /// Process every record
        /// </summary>
        protected override void ProcessRecord()
        {
            try
            {
                string actionName = MyInvocation.MyCommand.Name;
                WriteDebug(string.Format("Starting process", actionName));

                GetHost();

                WriteDebug(string.Format("Process ended successfully", actionName));

            }
            catch (Exception e)
            {
                LogUtility.WriteLog("Get Host failed reason = " + e.Message);

                // Failures are logged and raised as a terminating error carrying only the message.
                ThrowTerminatingError(new ErrorRecord(new Exception(e.Message),
                    SnapMgrResourceAccessor.GetString(MessageConstants.OPERATION_FAILED),
                    ErrorCategory.OpenError, this));
            }
        }

        /// <summary>
        /// Start cmdlet execution
        /// </summary>
        protected override void BeginProcessing()
        {
            string m_logFile = null;
            m_logFile = string.Format("SMHVPSSnapIn.log");
            LogUtility.GetUniqueInstance(m_logFile);
            LogUtility.GetUniqueInstance(m_logFile).ApplogLevel = TraceLevel.Verbose;
            WriteDebug(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} begin processing", MyInvocation.MyCommand.Name));

            base.BeginProcessing();
        }

        /// <summary>
        /// Stop cmdlet execution
        /// </summary>
        protected override void EndProcessing()
        {
            WriteDebug(string.Format("{0} End processing", MyInvocation.MyCommand.Name));
            LogUtility.WriteLog(string.Format("{0} End processing", MyInvocation.MyCommand.Name));
            base.EndProcessing();
        }

        /// <summary>
        /// Performs actual get configured hosts
        /// </summary>
        private void GetHost()
        {
            SnapManagerServer managementServer = null;
            // Unlike Add-SMHVDataSet, this request leaves CheckSMCoreConfigured unset.
            SmGetRegisteredHostsRequest request = new SmGetRegisteredHostsRequest();
            managementServer = new SnapManagerServer(PortConstants.LOCALHOST, PortHelper.GetPortHelper().GetPort(PortConstants.LOCALHOST));
            SmGetRegisteredHostsResponse response = HostRegistrationMgmtServiceClientFactory.CreateInstance(managementServer).channel.GetRegisteredHosts(request);

            List<SmHost> hostList = response.HostInfo.Hosts;

            // A given name is resolved first; without one, every registered host is written.
            if (string.IsNullOrEmpty(hostName) == false)
            {
                string errMsg = string.Empty;
                System.Net.Sockets.SocketError sockError = System.Net.Sockets.SocketError.Success;
                // A non-empty error text from resolution is logged and thrown. Otherwise the
                // resolved name replaces the one that was typed.
                string ResolvedHost = RemoteHostMgmtHelper.GetHostName(this.hostName, ref errMsg, ref sockError);
                
                if (!string.IsNullOrEmpty(errMsg))
                {
                    LogUtility.WriteLog("GetHost() error - " + errMsg);
                    throw new Exception(errMsg);
                }
                                
                hostName = ResolvedHost;
                // Matches the resolved name case-insensitively, writes the first hit and stops the
                // loop. No match writes nothing and raises no error.
                foreach (SmHost host in hostList)
                {
                    if (host.Name.ToLower() == hostName.ToLower())
                    {
                        WriteObject(HostInfo.GetHostInfo(host));
                        break;
                    }
                }
            }
            else
            {
                //Return all
                foreach (SmHost host in hostList)
                {
                    // Writes one HostInfo object per registered host, each sent separately to the
                    // pipeline.
                    WriteObject(HostInfo.GetHostInfo(host));
                }
            }
        }
    }
}
