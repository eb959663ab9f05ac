/*
 * Starts service logging and notification, and creates Hyper-V handlers by type name. Initialize
 * opens the log named SnapMgrServiceHostDbg.log and then registers NotificationListener; any error
 * is logged, not thrown. The two handler getters build a new instance of a Hyper-V class from this
 * assembly only when the given type equals HYPERV_VM, ignoring case, and return null otherwise.
 */
using System;
using System.Collections.Generic;
using SnapMgrHelper;

namespace GaldaLor.SnapManager
{
    public static class ConfigManager
    {
        static ConfigManager()
        {
        }

        public static void Initialize()
        {
            try
            {
                LogUtility.GetUniqueInstance("SnapMgrServiceHostDbg.log");
                LogManager.Log("ConfigManager::Initialize - Enter");
                NotificationListener.Register();
                LogManager.Log("ConfigManager::Initialize - Exit");
            }
            catch (System.Exception ex)
            {
                LogManager.Log("An error occured in ConfigManager::Initialize" + SnapMgrHelper.SmExceptionHandler.FormatEx(ex));
            }
            catch
            {
                LogManager.Log("An unexpected error occured in ConfigManager::Initialize");
            }
        }

        /// <summary>
        /// The object list is not read; the Hyper-V handler is always requested.
        /// </summary>
        public static RetentionPolicyHandler GetRetentionPolicyHandler(List<SmObject> objs)
        {
            return GetRetentionPolicyHandler(ApplicationTypeConstants.HYPERV_VM);
        }

        public static RetentionPolicyHandler GetRetentionPolicyHandler(String strType)
        {
            if (strType.ToLower() == ApplicationTypeConstants.HYPERV_VM.ToLower())
            {
                // CreateInstance loads the class by assembly name and full type name and returns a
                // handle. If the unwrapped object is not a RetentionPolicyHandler, the as cast
                // gives null.
                System.Runtime.Remoting.ObjectHandle activator = System.Activator.CreateInstance(typeof(ConfigManager).Assembly.FullName, "GaldaLor.SnapManager.HvRetentionPolicyHandler");
                return activator.Unwrap() as RetentionPolicyHandler;
            }
            return null;
        }

        /// <summary>
        /// A new handler is created on each call, so a caller such as BackupNotificationHandler
        /// gets a fresh instance for each message.
        /// </summary>
        public static AutoSupportHandler GetAutoSupportHandler(String strType)
        {
            if (strType.ToLower() == ApplicationTypeConstants.HYPERV_VM.ToLower())
            {
                System.Runtime.Remoting.ObjectHandle activator = System.Activator.CreateInstance(typeof(ConfigManager).Assembly.FullName, "GaldaLor.SnapManager.HvAutoSupportHandler");
                return activator.Unwrap() as AutoSupportHandler;
            }
            return null;
        }

        /// <summary>
        /// Returns the Hyper-V application type for any list, including null or empty.
        /// </summary>
        public static String GetAppType(List<SmObject> objs)
        {
            return ApplicationTypes._hv;
        }


    }
}
