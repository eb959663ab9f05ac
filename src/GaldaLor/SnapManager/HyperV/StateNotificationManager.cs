/*
 * Watches Hyper-V Msvm_ComputerSystem instances through three WMI event listeners, one each for
 * creation, modification and deletion. Each event becomes a StateNotification queued on the
 * StateNotificationHandler singleton. Every handler reads the Name property from the event's
 * TargetInstance and uses it as EventSource, which becomes the queue key and the identifier later
 * passed to the cache. The manager itself is a lazily created singleton that wires the listeners
 * to their handlers in its constructor.
 */
using System;
using System.Management;
using SnapMgrHelper;

namespace GaldaLor.SnapManager.HyperV
{
    //notification should include node information and vm information (id and eventtype)
    //event type
    public class StateNotificationManager
    {
        private static StateNotificationManager uniqueInstance; //singelton instance
        protected HyperVWMIListener InstanceHyperVModificationListener;
        protected HyperVWMIListener InstanceHyperVCreationListener;
        protected HyperVWMIListener InstanceHyperVDeleteListener;
        /// <summary>
        /// Object should be retrieved using GetUniqueInstance() call;
        /// </summary>
        protected StateNotificationManager()
        {
            LogUtility.WriteLog("StateNotificationManager called   ");
            InstanceHyperVCreationListener = new HyperVWMIListener ();
            InstanceHyperVModificationListener = new HyperVWMIListener();
            InstanceHyperVDeleteListener = new HyperVWMIListener();

            // WITHIN 10 asks WMI to poll for these intrinsic events every 10 seconds, so a change
            // can surface up to that long after it happens, before the handler's own delay.
            string querystr = "SELECT * FROM __InstanceCreationEvent WITHIN 10 WHERE TargetInstance ISA 'Msvm_ComputerSystem' ";
            InstanceHyperVCreationListener.Getquerystr = querystr;


            querystr = "SELECT * FROM __InstanceModificationEvent WITHIN 10 WHERE TargetInstance ISA 'Msvm_ComputerSystem' ";
            InstanceHyperVModificationListener.Getquerystr = querystr;

            querystr = "SELECT * FROM __InstanceDeletionEvent WITHIN 10 WHERE TargetInstance ISA 'Msvm_ComputerSystem' ";
            InstanceHyperVDeleteListener.Getquerystr = querystr;

            InstanceHyperVCreationListener.eventArrived += new WMIEventArrived(InstanceCreationListener_eventArrived);
            InstanceHyperVModificationListener.eventArrived += new WMIEventArrived(InstanceModificationListener_eventArrived);
            InstanceHyperVDeleteListener.eventArrived += new WMIEventArrived(InstanceDeleteListener_eventArrived);
        }

        /// <summary>
        /// Builds the manager on first use; later calls return the same object.
        /// </summary>
        public static StateNotificationManager GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new StateNotificationManager();
            }
            return uniqueInstance;
        }


        private void InstanceDeleteListener_eventArrived(object sender, WMIEventArrivedEventArgs e)
        {
            LogUtility.WriteLog ("InstanceDeleteListener_eventArrived reached StateNotificationManager ");
            string vmname = this.GetVMName(e.WMIEventArgs);
            // Delete and create both use the machine name as resource id and the VM name as the
            // key. An add followed by a delete for one VM before the next drain therefore merges
            // into a single vmdeleted entry.
            AddStateNotification(System.Environment.MachineName, EventType.vmdeleted, vmname);
            LogUtility.WriteLog("InstanceDeleteListener_eventArrived finished");
        }

        private void InstanceCreationListener_eventArrived(object sender, WMIEventArrivedEventArgs e)
        {
            LogUtility.WriteLog("InstanceCreationListener_eventArrived reached the StateNotificationManager");
            string vmname = this.GetVMName(e.WMIEventArgs);
            AddStateNotification(System.Environment.MachineName, EventType.vmadded, vmname);
            LogUtility.WriteLog("InstanceCreationListener_eventArrived finished");
        }

        private void InstanceModificationListener_eventArrived(object sender, WMIEventArrivedEventArgs e)
        {
            LogUtility.WriteLog("InstanceModificationListener_eventArrived reached the StateNotificationManager");
            string vmname = System.Environment.MachineName;
            //VM names that fail to cache on creation event may pass in Modification event
            //Fix to cache it. To do so added a string GetVMName(EventArrivedEventArgs) to extact VM names 
            // from event.
            //If no VM's name found, the machine name will be passed to indicate full cache update
            string eventSource = GetVMName(e.WMIEventArgs);
            if (!string.IsNullOrEmpty(eventSource))
            {
                vmname = eventSource;
                LogUtility.WriteLog("InstanceModificationListener_eventArrived reached the StateNotificationManager, update requested for  VM " + eventSource);
            }
            // The resource id falls back to the machine name when the event has no VM name. In
            // that case EventSource is empty and AddStateNotification substitutes its placeholder,
            // so all such modifications share one queue key.
            AddStateNotification(vmname, EventType.vmmodified, eventSource);
            LogUtility.WriteLog("InstanceModificationListener_eventArrived finished");
        }

        /// <summary>
        /// Retrieve Current VM Name from eventArguments
        /// </summary>
        /// <param name="e">Event Arguments</param>
        /// <returns>VM Name</returns>
        private string GetVMName(EventArrivedEventArgs e)
        {
            // Returns an empty string on each failure path: no TargetInstance, no Name property, a
            // null name, or an exception while reading the event.
            string sVMName="";
           
                try
                {
                    ManagementBaseObject SystemObject = ProcessEvent(e);
                    if (SystemObject != null)
                    {
                        if ((SystemObject.Properties == null)
                            || (SystemObject.Properties["Name"] == null))
                        {
                            LogManager.Log("Invalid property in the event, ignoring the event");
                        }
                        else
                        {
                            //Retrieve the name property from the event
                            sVMName = (string)SystemObject.Properties["Name"].Value;
                            if (!string.IsNullOrEmpty(sVMName))
                            {
                                LogUtility.WriteLog("GetVMName   VM " + sVMName);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Log("An error occured in GetVMName.", ex);
            }
            if (sVMName == null)
            {
                sVMName = "";
            }
            return sVMName;
        }


        /// <summary>
        /// Intrinsic instance events carry the changed object in TargetInstance. A missing event,
        /// or a TargetInstance that is null or not a ManagementBaseObject, yields null.
        /// </summary>
        private ManagementBaseObject ProcessEvent(EventArrivedEventArgs e)
        {
            if ((e == null) ||
                (e.NewEvent == null))
            {
                LogUtility.WriteLog("Incomplete data in the event, Ignoring the event");
                return null;
            }
                PropertyData pd;
                if ((pd = e.NewEvent.Properties["TargetInstance"]) != null)
                {
                    //It is an Instance event
                    return pd.Value as ManagementBaseObject;
                }
            return null ;
        }

        /// <summary>
        /// Add a state notification for another thread to process
        /// </summary>
        /// <param name="resoruceId">vm id</param>
        /// <param name="eventtype">add, modify or delete</param>
        public static void AddStateNotification(string resoruceId, EventType eventtype, string EventSource)
        {
            // An empty source becomes a fixed placeholder so GetId gets a non-empty key. Every
            // nameless event therefore lands on the same queue entry.
            if (String.IsNullOrEmpty(EventSource))
            {
                EventSource="VMNULL";
            }
            LogUtility.WriteLog(" Adding  notifications " + resoruceId + " Event type " + eventtype.ToString("G") + " EventSource = " + EventSource);
            StateNotification sn = new StateNotification(resoruceId, eventtype);
            sn.EventSource = EventSource;
            // The first call here also builds the handler singleton, which reads the delay from
            // the registry.
            StateNotificationHandler.Instance.AddEvent(sn);
        }
    }
}
