using System;

namespace GaldaLor.SnapManager
{
    /// <summary>Looks up components in the VSS backup information of a backup.</summary>
    public static class VssHelper
    {
        /// <summary>
        /// The component of the given writer whose full path is the given name (both compared
        /// without regard to case), or null.
        /// </summary>
        public static VssComponentInfo GetBackedUpComponent(VssBackupInfo backupInfo, string strComponentName, string strWriterId)
        {
            if (backupInfo == null || backupInfo.BackedUpComponentsList == null)
                return null;

            foreach (VssComponentInfo component in backupInfo.BackedUpComponentsList)
            {
                if (component != null &&
                    string.Equals(component.sFullPath, strComponentName, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(component.sWriterClassId, strWriterId, StringComparison.OrdinalIgnoreCase))
                {
                    return component;
                }
            }
            return null;
        }

        /// <summary>True when the backup holds the component of the given writer.</summary>
        public static bool IsComponentBackedUp(VssBackupInfo backupInfo, string strComponentName, string strWriterId)
        {
            return GetBackedUpComponent(backupInfo, strComponentName, strWriterId) != null;
        }
    }
}
