using GaldaLor.SnapManager;

namespace SnapMgrCoreClient
{
    public static class UIHelper
    {
        /// <summary>
        /// False when the dataset's VMs are of more than one storage type (SAN and NAS); each VM
        /// carries its storage type as a string in Dataholder.
        /// </summary>
        public static bool ValidatStorageType(SmMgmtGroup group)
        {
            string storageType = null;
            if (group == null || group.Children == null)
            {
                return true;
            }
            foreach (SmObject child in group.Children)
            {
                string type = child.Dataholder as string;
                if (string.IsNullOrEmpty(type) || type == ResourceStorageType.Unknown.ToString())
                {
                    continue;
                }
                if (storageType == null)
                {
                    storageType = type;
                }
                else if (string.Compare(storageType, type, true) != 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
